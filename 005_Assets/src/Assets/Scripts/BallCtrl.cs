/*
 * Hit handler on the thrown weapon: it shows a weapon sprite picked by the bonus-time upgrade
 * level and reacts to trigger contacts with the boss. A boss hit spawns one of two candies and
 * adds its score, replaces the shared mini-score effect, counts a mission hit, and flashes an
 * impact sprite for 0.08 seconds. It may also spawn a hit effect and play a throttled sound.
 * GameInfo holds the state shared with other objects: HitScore, the current mini-score effect,
 * OneHit and the hit-sound delay.
 */
using UnityEngine;
using System.Collections;

public class BallCtrl :  UnityEngine.MonoBehaviour 
{
	private tk2dSprite		AniSprite;
	
	private BaseGameManager gameManagerbehaviour;
	private GameInfo gameInfo;
	private Transform t;
	private float value;

	private void Start ()
	{
		t = transform;
		
		gameManagerbehaviour = BaseGameManager.Instance;
		AniSprite = gameObject.GetComponent<tk2dSprite>();

		// Level is cast to float before ToString, so level 3 gives the sprite name "Weapon_3".
		value = (float)UserAccount.GetInGameItemData(ITEM_ID.UPGRADE_BONUS_TIME).Level;
		AniSprite.SetSprite("Weapon_" + value.ToString());
		
		gameInfo = GameInfo.GetInstance();
	}

	private void OnTriggerEnter ( Collider other )
	{
		// Contacts with anything not tagged Boss stop here, before any score, effect or sound.
		if( !other.gameObject.CompareTag("Boss") )
		{
			return;	
		}
		
		if ( other.gameObject.CompareTag("Runner") && gameInfo .isActiveBonusTime  )
		{
			other.gameObject.GetComponent<AI_Runner>().HitAiMotion();
		}
		if( other.gameObject.CompareTag("Boss") )
		{
			GameObject ObjCandy = null;
			
			// Case 0 spawns SpecCandy1 and adds 135 to HitScore; case 1 spawns SpecCandy2 and adds
			// 160. Both appear at this object's x, at height 200.
			switch( UnityEngine.Random.Range( 0, 2 ) )
			{
			case 0 :
				ObjCandy = gameManagerbehaviour.OnGameObject((int)BaseObject.Obj_Type.OT_SpecCandy1, new Vector3(t.position.x, 200.0f, -11f), Vector3.zero, Vector3.one);
				ObjCandy.GetComponent<SpecCandy1>().Throw();
				gameInfo.HitScore += 135f;
				break;
				
			case 1 :
				ObjCandy = gameManagerbehaviour.OnGameObject((int)BaseObject.Obj_Type.OT_SpecCandy2, new Vector3(t.position.x, 200.0f, -11f), Vector3.zero, Vector3.one);
				ObjCandy.GetComponent<SpecCandy2>().Throw();
				gameInfo.HitScore += 160f;
				break;
			}

			Transform tCandy = ObjCandy.transform;
			tCandy.position = new Vector3(t.position.x, 200.0f, -11f);
			tCandy.localScale = Vector3.one;
			
			// The previous effect gets PostEffect before a new one takes its place, so GameInfo
			// keeps a single reference.
			if (gameInfo.effect_Miniscore != null) gameInfo.effect_Miniscore.PostEffect();
				
			gameInfo.effect_Miniscore = gameManagerbehaviour.OnGameEffect((int)BaseObject.Obj_Type.OT_Effect_MiniScore, 
			                                                   new Vector3(500f, 300, -20)).GetComponent<Effect_MiniScore>();
			// Shows the running HitScore total, not just this hit's 135 or 160.
			gameInfo.effect_Miniscore.OnMiniScoreEffect(gameInfo.HitScore, false);

			if(gameInfo.isActiveBonusTime)
			{
				other.gameObject.GetComponent<AI_BOSS>().HitAiMotion();		
			}

			if (InGameUiController.Instance != null)
			{
				InGameUiController.Instance.bonusTime.Hit();
			}
		}
		gameInfo.IncrementMissionCnt(MissionCountType.BonusTimeHit);
		
		AniSprite.SetSprite("Weapon_"+value.ToString()+"_impact");
		StartCoroutine( SetNorSprite(AniSprite));
		// Hit effects appear only while OneHit is false; the effect sits 10 units nearer on z than
		// the weapon.
		if(!gameInfo.OneHit )
		{
			Vector3 effectPos = gameObject.transform.position; 
			effectPos.z -= 10;
			if( UnityEngine.Random.Range(0, 2) == 1 )
			{
				gameManagerbehaviour.OnGameEffect((int)BaseObject.Obj_Type.OT_Effect_hit_03, effectPos);
			}
			else
			{
				gameManagerbehaviour.OnGameEffect((int)BaseObject.Obj_Type.OT_Effect_hit_05, effectPos);
			}
		}
		// Plays only when the delay is at or below zero, then sets it to 0.2, so hits that arrive
		// before something lowers it again stay silent.
		if( gameInfo.Mini_Hit_Sound_Delay <= 0.0f )
		{
			if( UnityEngine.Random.Range( 0, 2 ) % 2 == 0 )
			{
				GameSoundBehaviour.Instance.PlaySound( GameDefine.GameSound.game_mini_hit1 );
			}
			else
			{
				GameSoundBehaviour.Instance.PlaySound( GameDefine.GameSound.game_mini_hit2 );
			}
			gameInfo.Mini_Hit_Sound_Delay = 0.2f;
		}
	}
	/// <summary>
	/// Restores the normal sprite and unit scale 0.08 seconds after an impact. A second hit inside
	/// that window starts another coroutine, and each one restores the sprite when it finishes.
	/// </summary>
	IEnumerator SetNorSprite( tk2dSprite AniSprite )
	{
		yield return new WaitForSeconds( 0.08f );
		AniSprite.SetSprite("Weapon_"+value.ToString());
		t.localScale = Vector3.one;
	}

	/// <summary>
	/// Returns the parent BaseObject to the pool, not this object.
	/// </summary>
	private void Hide()
	{
		transform.parent.GetComponent<BaseObject>().ActiveFalse();
	}
}
