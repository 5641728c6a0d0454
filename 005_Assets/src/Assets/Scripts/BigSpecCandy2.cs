/*
 * Big lollipop worth 1320 points in bonus time; the award flow matches the 1100-point candy, with
 * 13.2 as the per-point multiplier. Throw plays BonusTimeCandy_5, and OnRemoveObject awards it
 * when the animation ends or outside fever, as does a Player trigger contact. Each award ends in a
 * 0.02 second fade back to the pool.
 */
using UnityEngine;
using LitJson;

public class BigSpecCandy2 : BaseCandy
{
	public const float SPECCANDY = 1320f;
	
	public BigSpecCandy2()
	{
		TypeObj = (int)Obj_Type.OT_BigSpecCandy2;
	}
	
	public override void Init ()
	{
		base.Init ();
	}
	
	public override void OnRemoveObject ()
	{
		base.OnRemoveObject ();
		
		if(candyAniPlay)
		{
			// In fever it waits for the animation to end; outside fever it awards on the first
			// step after Throw.
			if(!anim.isPlaying || gameInfo.GameState != GameInfo.GS_State.GS_FEVER)
			{
				BigSpecCandyTrigger();
				candyAniPlay = false;
			}
		}
	}
	
	public override void Throw ()
	{
		anim.PlayEx( "BonusTimeCandy_5" );
		candyAniPlay = true;
	}

	private void BigSpecCandyTrigger()
	{
		// While the player is in a die state, there is no score and no fade.
		if( gameInfo.IsCurDie( gameInfo.player.State_vaule ) )
		{
			return;
		}
		
		FadeOut( 0.02f );
		float star = UserAccount.GetInGameItemData( ITEM_ID.UPGRADE_STAR).Level;

        gameInfo.CurCandyScore += SPECCANDY;
		gameInfo.BonusTimeScore += SPECCANDY;

		if (gameInfo.player.Giant)
		{
			float value = player.GetCharAbilityList (ABILITYTYPE.AT_GIANT_PLUS_S);
			// 13.2 per point of AT_GIANT_PLUS_S; with value 5, a giant player gets 66 extra in
			// CurCandyScore.
			gameInfo.CurCandyScore += 13.2f*value;
		}
		if(gameInfo.GameState != GameInfo.GS_State.GS_FEVER)
		{
			float value = player.GetCharAbilityList( ABILITYTYPE.AT_STARFULL_AUTOFLY );
			if( value != 0f )
			{
				if (!player.Brown_DashCheck)
				{
					player.Brown_DashCnt++;
					// The dash fires once the count exceeds the ability value; with value 4, that
					// is the fifth counted candy.
					player.SetSkillGauge(player.Brown_DashCnt / value, 190f);
					if (player.Brown_DashCnt > value)
					{
						player.OnBrownDash();
					}
				}
			}
		}
		float value2 = 0f;
		if( player.GetCharAbilityList( ABILITYTYPE.AT_CANDYUP_S ) > 0f )
		{
			// With value 5 this adds 66 to CurCandyScore and CharBonusScore, and the text shows
			// 1320 + 66 = 1386.
			value2 = 13.2f * player.GetCharAbilityList( ABILITYTYPE.AT_CANDYUP_S );
			gameInfo.CurCandyScore += value2;
			gameInfo.CharBonusScore += value2;
		}
		CharFontEffectPool.Instance.StartEffect( "txt_lollipop", SPECCANDY + value2 );
		if( ConfigPopup.IsHighSpec() && Effect_MiniGameGetCoin.MiniGameGetCoinCnt < 3 )
		{
			gameManagerbehaviour.OnGameEffect( (int)Obj_Type.OT_Effect_MiniGameGetCoin );
		}
		SoundPlay( GameDefine.GameSound.game_candy_bigB );
	}

    protected void OnTriggerEnter(Collider coll)
    {
        if (coll.gameObject.tag != "Player")
            return;
        BigSpecCandyTrigger();
    }
}
