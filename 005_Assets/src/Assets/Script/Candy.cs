/*
 * Candy pickup that adds to the candy score when the player touches it. Its sprite follows the
 * upgrade-star item level. OnRemoveObject may turn it into a bronze coin or an upgraded candy once
 * it lies within 500 units ahead of the player. OnTriggerEnter then pays either the coin value or
 * a candy value built from the upgrade flags, combo, stage, giant and random-item bonuses. The
 * combo counters are static and shared by every candy, so pickups must arrive in order for combos
 * to count.
 */
using UnityEngine;

public class Candy : BaseCandy {

	public bool eatCk;
	public bool Upgrade;
    public bool BigUpgrade;
    public bool ChangeCoin;

    /// <summary>
    /// Shared combo state: the last eaten candy's group, how many more candies of that group
    /// followed it, the size of the last finished group, and the current run of finished groups.
    /// </summary>
    public static int PostGroupID = 0;
    public static int EatGroupCnt = 0;
    public static int PostGroupTotalCnt = 0;
    public static int ComboCnt = 0;
	public GameObject UpgradeEffect;
    public string spriteName;

    Effect_Up effect_up;
    Effect_item_Create effect_item_create;

    private static CharFontEffectPool charFontEffectPool = null;

	public Candy(){
		TypeObj = (int)Obj_Type.OT_Candy;
	}

	public override void Init()
	{
        base.Init();
        if (charFontEffectPool == null) charFontEffectPool = CharFontEffectPool.Instance;

        int UpgradeLv = UserAccount.GetInGameItemData(ITEM_ID.UPGRADE_STAR).Level;

		spriteName = "Candy_Lv" + UpgradeLv.ToString();

        Sprite.SetSprite((tk2dSpriteCollectionData)CommonResource.GetInstance().GetCollection("InGameobject1_coin,star,fever"), spriteName);
	}

	public override void ReStart ()
	{
		ChangeCoin = false;
		Upgrade = false;
		BigUpgrade = false;
		eatCk = false;
		color = Sprite.color;
		color.a = 1.0f;
		Sprite.color = color;
        Sprite.transform.localPosition = Vector3.zero;

        int UpLv = UserAccount.GetInGameItemData(ITEM_ID.UPGRADE_STAR).Level;
        string SpriteN = "Candy_Lv" + UpLv.ToString();

        // The sprite changes only if the current collection has this name; a -1 result keeps
        // whatever sprite is already set.
        int check = Sprite.Collection.GetSpriteIdByName(SpriteN, -1);
        if (check > -1)
        {
            Sprite.SetSprite(SpriteN);
        }
    }

	/// <summary>
	/// Runs at most once per candy, and only while the candy lies between the player and 500 units
	/// ahead. The flag makes OnTriggerEnter pay bronze-coin value instead of candy score.
	/// </summary>
	public void OnChangeCoin(){
		if (ChangeCoin)
			return;

			if (gameInfo.player.t.position.x + 500.0f > this.t.position.x) {
				if (gameInfo.player.t.position.x < this.t.position.x) {
					Sprite.SetSprite("BronzeCoin");
					ChangeCoin = true;
                    UpgradeEffect = gameManagerbehaviour.OnGameEffect((int)GameDefine.EffectEnum.UpgradeCandy_Effect, this.gameObject.transform.position);
                    effect_up = UpgradeEffect.GetComponent<Effect_Up>();
                    effect_up.Jewel = this.gameObject;
				}
			}
	}

	/// <summary>
	/// Skipped once the candy is upgraded or converted. Random.Range(0, 2) yields 0 or 1, so each
	/// special sprite is picked half the time.
	/// </summary>
	public void OnUpgradeCandy(){
        if (Upgrade || ChangeCoin || BigUpgrade)
			return;

        Upgrade = true;

        if ( gameManagerbehaviour == null )
            gameManagerbehaviour = BaseGameManager.Instance;
        if ( Sprite == null )
            Sprite = Ani2d.GetComponent<tk2dSprite>();

        if (ConfigPopup.IsHighSpec())
        {
            UpgradeEffect = gameManagerbehaviour.OnGameEffect((int)GameDefine.EffectEnum.UpgradeCandy_Effect, this.gameObject.transform.position);
            effect_up = UpgradeEffect.GetComponent<Effect_Up>();
            effect_up.Jewel = this.gameObject;
        }

		if (UnityEngine.Random.Range( 0, 2 ) == 1)
			Sprite.SetSprite("Candy_Special_01");
		else
			Sprite.SetSprite("Candy_Special_02");
	}

    /// <summary>
    /// Only BigUpgrade blocks this, so it can follow a normal upgrade and then wins for sound and
    /// score. A candy already turned into a coin still pays coin value, because ChangeCoin is
    /// checked first.
    /// </summary>
    public void OnUpgradeBigCandy()
    {
        if (BigUpgrade)
            return;

        BigUpgrade = true;

        if ( gameManagerbehaviour == null )
            gameManagerbehaviour = BaseGameManager.Instance;
        if ( Sprite == null )
            Sprite = Ani2d.GetComponent<tk2dSprite>();

        UpgradeEffect = gameManagerbehaviour.OnGameEffect((int)GameDefine.EffectEnum.UpgradeCandy_Coin_Effect, this.gameObject.transform.position);
        effect_item_create = UpgradeEffect.GetComponent<Effect_item_Create>();
        effect_item_create.CreateItem = this.gameObject;

        Sprite.SetSprite("omamori");
    }

    void UpgradeCandy(bool _upgrade){
		if (_upgrade) {
                if (gameInfo.player.t.position.x + 500.0f > this.t.position.x) {
                    if (gameInfo.player.t.position.x < this.t.position.x && !Upgrade) {
                        OnUpgradeCandy();
                    }
                }
		}
	}

	public override void Move ()
	{
        if ( gameInfo.player == null )
            return;
        base.Move();
	}

	public override void OnRemoveObject ()
	{
        if ( gameInfo.player == null )
            return;
        base.OnRemoveObject ();

		// Coin conversion runs first, so a converted candy is then refused by OnUpgradeCandy. Both
		// calls repeat on every pass, and their flags turn the repeats into no-ops.
		if (gameInfo.player.ChangCoin)
			OnChangeCoin();
		if (gameInfo.player.Starupgrade)
			UpgradeCandy(gameInfo.player.Starupgrade);
	}

    /// <summary>
    /// Returns 0 for an ordinary pickup, 1 when this candy completes its group, and 2 when that
    /// completion reaches gameInfo.QuestCombo. Example with a 3-candy group 7: the first pickup
    /// resets EatGroupCnt to 0, and resets ComboCnt too if the previous group was left unfinished.
    /// The second pickup makes it 1. The third makes it 2, which equals 3 - 1, so ComboCnt rises
    /// and 1 is returned.
    /// </summary>
    public int TriggerAction()
    {
        int ret = 0;

        if (PostGroupID == groupID)
            EatGroupCnt++;
        else
        {
            if (PostGroupTotalCnt - 1 != EatGroupCnt)
                ComboCnt = 0;
            EatGroupCnt = 0;
        }
        if (groupTotalCnt - 1 == EatGroupCnt)
        {
            PostGroupTotalCnt = groupTotalCnt;
            ComboCnt++;
            ret = 1;
            if (ComboCnt >= gameInfo.QuestCombo)
            {
                ret = 2;
                ComboCnt = 0;
            }
        }

        PostGroupID = groupID;
        return ret;
    }


    protected void OnTriggerEnter( Collider coll )
    {
        if ( coll.gameObject.tag != "Player" )
            return;

        if (gameInfo.IsCurDie(gameInfo.player.State_vaule ))
            return;

		if(Effect_CoinGet.EffectCoinCnt < 8) {
			gameManagerbehaviour.OnGameEffect((int)GameDefine.EffectEnum.EffectCoin_Get, transform.position );
		}

        // During the dash boost and the last spurt the candy vanishes at once; otherwise it fades
        // over 0.12 seconds.
        if (gameInfo.GameState == GameInfo.GS_State.GS_StartDashBoost || gameInfo.GameState == GameInfo.GS_State.GS_LastSpurt)
        {
            ActiveFalse();
        }
        else
        {
            FadeOut(0.12f);
        }

        float IBonus = 0;

        if ( ChangeCoin )
        {
            SoundPlay(GameDefine.GameSound.game_coinC);

            gameInfo.CurCoinScore += gameInfo.GetObjectValue( Obj_Type.OT_BronzeCoin );
            return;
        }

        if ( gameInfo.GameState != GameInfo.GS_State.GS_FEVER )
        {
            // Outside fever, each candy advances the AT_STARFULL_AUTOFLY counter. With a value of
            // 20, ten pickups fill half of the 190-wide gauge, and the dash fires once the count
            // passes 20.
            float _Cool = player.GetCharAbilityList( ABILITYTYPE.AT_STARFULL_AUTOFLY );

            if ( _Cool != 0.0f && !player.Brown_DashCheck )
            {
                player.Brown_DashCnt++;
                player.SetSkillGauge( (float)player.Brown_DashCnt / _Cool, 190.0f ); // width : 190
                if ( player.Brown_DashCnt > _Cool )
                {
                    player.OnBrownDash();
                }
            }
        }

			if ( BigUpgrade )
			{
				SoundPlay(GameDefine.GameSound.game_candy_bigA );
			}

			else if ( Upgrade )
			{
				SoundPlay(GameDefine.GameSound.game_candy_lolliA);
			}
			else
			{
				SoundPlay(GameDefine.GameSound.game_candy);
			}

        // Case 1 adds the flat PERFECT_STAR score and shows it together with any perfect-plus
        // bonus, which is paid below through IBonus. Case 2 adds nothing.
        switch ( TriggerAction() )
        {
            case 1:
                IBonus += 1.0f * gameInfo.player.GetCharAbilityList( ABILITYTYPE.AT_PERFECT_PLUS_S );

                if ( charFontEffectPool != null )
                    charFontEffectPool.StartEffect( "txt_perfect", IBonus + GameData.PERFECT_STAR );

                gameInfo.CurCandyScore += GameData.PERFECT_STAR;
                break;
            case 2:
                break;
        }

        float starLv = (float)UserAccount.GetInGameItemData(ITEM_ID.UPGRADE_STAR).Level;

        // Base value is 1100 for big, 135 for upgraded, and otherwise 3 * starLv + 50, doubled
        // during the start dash. For example, starLv 5 gives 65, or 130 on the dash.
        if ( BigUpgrade )
            gameInfo.CurCandyScore += 1100.0f;
        else if ( Upgrade )
            gameInfo.CurCandyScore += 135.0f;
        else if ( gameInfo.player.StartDash )
        {
            gameInfo.CurCandyScore += ( ( 3.0f * starLv + 50.0f ) * 2.0f );
        }
        else
        {
            gameInfo.CurCandyScore += ( 3.0f * starLv + 50.0f );
        }

        gameInfo.CurCandyScore += gameInfo.GetStageAddCandy();

        if ( gameInfo.player.Giant )
        {
            float _fAddScore = player.GetCharAbilityList( ABILITYTYPE.AT_GIANT_PLUS_S );
            // The giant bonus always uses the plain base; for example, 65 / 100 times an ability
            // of 10 adds 6.5.
            IBonus += ( ( 3.0f * starLv + 50.0f ) / 100.0f ) * _fAddScore;
        }


		// AT_CANDYUP_S pays 1% of the big (1100) or upgraded (135) value per point. Every branch
		// adds the accumulated IBonus to both CharBonusScore and CurCandyScore.
		if ( BigUpgrade )
		{
			IBonus += 11f * player.GetCharAbilityList( ABILITYTYPE.AT_CANDYUP_S );
			gameInfo.CharBonusScore += IBonus;
			gameInfo.CurCandyScore += IBonus;
		}
		else if ( Upgrade )
		{
			IBonus += 1.35f * player.GetCharAbilityList ( ABILITYTYPE.AT_CANDYUP_S );
			gameInfo.CharBonusScore += IBonus;
			gameInfo.CurCandyScore += IBonus;
		}
		else
		{
			gameInfo.CharBonusScore += IBonus;
			gameInfo.CurCandyScore += IBonus;
		}

        if (gameInfo.randomItem == GameInfo.RandomItem.RI_Candy_Point_Up)
        {
            // The random item adds 30% of the plain base, for example 19.5 when the base is 65.
            gameInfo.CurCandyScore += (3.0f * starLv + 50.0f) * 0.3f;
        }


    }
}
