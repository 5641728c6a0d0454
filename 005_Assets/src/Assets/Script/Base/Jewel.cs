/*
 * Coin and candy pickups that score, play sounds and effects, and track group combos when the
 * player touches them. While the player has Coinupgrade, Move turns coins lying just ahead of the
 * player into gold coins through OnUpgradeJewel. OnTriggerEnter handles one pickup: it scores by
 * the Upgrade and ChangeCoin flags, then calls TriggerAction. TriggerAction updates the combo
 * counters, which are static and so shared by every Jewel, and starts the fade-out that
 * deactivates the object. ReStart clears the flags and restores sprite and alpha so the object can
 * be reused; it needs Sprite, which Init caches.
 */
using System;
using System.Collections.Generic;
using GameDefine;
using UnityEngine;
using System.Collections;



public class Jewel : ItemObj
{
  
    /// <summary>
    /// Set once by OnUpgradeJewel; makes OnTriggerEnter score through AddUpgradeScore and blocks a
    /// second upgrade.
    /// </summary>
    public bool Upgrade;
    /// <summary>
    /// Set once by OnChangeCoin; makes an un-upgraded pickup score as a gold coin.
    /// </summary>
    public bool ChangeCoin;
    /// <summary>
    /// Combo state shared by all jewels: the last group touched, how many of it were eaten, the
    /// size of the last completed group, and the run of completed groups.
    /// </summary>
    public static int PostGroupID;
    public static int EatGroupCnt;
    public static int PostGroupTotalCnt;
    public static int ComboCnt;

    public GameObject UpgradeEffect;

    public GameObject Ani2d;
    private Color color;


    private tk2dSprite Sprite;
    private Effect_Up effect_up;

    /// <summary>
    /// Guards OnTriggerEnter so one pickup is scored only once until ReStart clears it.
    /// </summary>
    public bool eatCk = false;

    /// <summary>
    /// Caches the sprite from Ani2d; ReStart and FadeOut use Sprite without checking it.
    /// </summary>
    public override void Init()
    {
        base.Init();

        if (Sprite == null)
        {
            Sprite = Ani2d.GetComponent<tk2dSprite>();
        }

    }

    /// <summary>
    /// Only the three coin types take part in the upgrade check; every other type just moves
    /// through base.Move.
    /// </summary>
    public override void Move()
    {

        if (gameInfo.player == null) return;
        base.Move();

        switch ((BaseObject.Obj_Type)this.TypeObj)
        {

            case (BaseObject.Obj_Type.OT_GoldCoin):
            case (BaseObject.Obj_Type.OT_SilverCoin):
            case (BaseObject.Obj_Type.OT_BronzeCoin):
                Move(gameInfo.player.Coinupgrade);
                break;
        }
    }

    /// <summary>
    /// Only the three candy types change their sprite, but the flag is set for every type, so any
    /// type then scores as a gold coin.
    /// </summary>
    public void OnChangeCoin()
    {
        if (ChangeCoin) return;

        ChangeCoin = true;

        switch ((BaseObject.Obj_Type)this.TypeObj)
        {
            case (BaseObject.Obj_Type.OT_Candy):
            case (BaseObject.Obj_Type.OT_SpecCandy1):
            case (BaseObject.Obj_Type.OT_SpecCandy2):
                Sprite.SetSprite("GoldCoin");
                break;
        }
    }

    /// <summary>
    /// Game manager and sprite are fetched here if still unset, since this can be reached from Move
    /// or OnRemoveObject.
    /// </summary>
    public void OnUpgradeJewel()
    {
        if (Upgrade) return;

        Upgrade = true;
        if (gameManagerbehaviour == null)
        {
            gameManagerbehaviour = BaseGameManager.Instance;
        }
        if(Sprite == null){
            Sprite = Ani2d.GetComponent<tk2dSprite>();
        }        

        // The spawned effect is told which jewel it belongs to through Effect_Up.Jewel.
        UpgradeEffect = gameManagerbehaviour.OnGameEffect((int)EFFECTTYPE.UPGRADE_JEWEL, base.transform.position);


        effect_up = UpgradeEffect.GetComponent<Effect_Up>();
        effect_up.Jewel = base.gameObject;



        switch ((BaseObject.Obj_Type)this.TypeObj)
        {
            case (BaseObject.Obj_Type.OT_GoldCoin):
            case (BaseObject.Obj_Type.OT_SilverCoin):
            case (BaseObject.Obj_Type.OT_BronzeCoin):
            case (BaseObject.Obj_Type.OT_HighCoin):
                Sprite.SetSprite("GoldCoin");
                break;
        }
    }

    /// <summary>
    /// Upgrades a coin that lies to the right of the player and less than 500 units ahead; the
    /// false branch does nothing.
    /// </summary>
    void Move(bool _upgrade)
    {
        if (_upgrade)
        {
            if (gameInfo.player.t.position.x + 500 > this.t.position.x)
            {
                if (gameInfo.player.t.position.x < t.position.x && !Upgrade)
                {
                    OnUpgradeJewel();
                }
            }
        }
        else
        {
         
        }
    }




    /// <summary>
    /// After base removal, coins near the player may still be upgraded if Coinupgrade or Magnet is
    /// active.
    /// </summary>
    public override void OnRemoveObject()
    {
        base.OnRemoveObject();

        if (gameInfo == null)
        {
            gameInfo = GameInfo.GetInstance();
        }

        if (gameInfo.player == null) return;

        if (gameInfo.player.Coinupgrade || gameInfo.player.Magnet)
        {

            this.Move();

        }
    }

    public override void ReStart()
    {
        ChangeCoin = false;
        Upgrade = false;
        eatCk = false;
        color = Sprite.color;
        color.a = 1;
        Sprite.color = color;

        switch ((BaseObject.Obj_Type)this.TypeObj)
        {
            case (BaseObject.Obj_Type.OT_BronzeCoin):

                Sprite.SetSprite("BronzeCoin");
                break;

            case (BaseObject.Obj_Type.OT_SilverCoin):

                Sprite.SetSprite("SliverCoin");
                break;

            case (BaseObject.Obj_Type.OT_GoldCoin):

                Sprite.SetSprite("GoldCoin");
                break;

        }
        
    }

    /// <summary>
    /// Returns 1 when the current group is finished, 2 when that also completes QuestCombo finished
    /// groups in a row, else 0. The first pickup of a new group sets EatGroupCnt to 0 and each
    /// later pickup of that group adds 1. With groupTotalCnt 2, the third pickup of the group gives
    /// 2 = 2 and returns 1.
    /// </summary>
    public int TriggerAction()
    {
        int _group = 0;

        if (PostGroupID == this.groupID)
        {
            EatGroupCnt++;
        }
        else
        {
            // Leaving a group that was not finished breaks the combo run.
            if (PostGroupTotalCnt != EatGroupCnt)
            {
                ComboCnt = 0;
            }
            EatGroupCnt = 0;

        }
        if (groupTotalCnt == EatGroupCnt)
        {
            PostGroupTotalCnt = groupTotalCnt;

            ComboCnt++;
            _group = 1;

            // With QuestCombo 3, the third finished group in a row returns 2 and restarts the run
            // at 0.
            if(ComboCnt >= gameInfo.QuestCombo)
            {
                _group = 2;
                ComboCnt = 0;
            }
        }

        PostGroupID = this.groupID;


        StartCoroutine(FadeOut(0.12f));

        return _group;
    }

    /// <summary>
    /// Hides the sprite at once by setting alpha to 0, then deactivates the object after the delay;
    /// ReStart restores the alpha.
    /// </summary>
    protected IEnumerator FadeOut(float time)
    {
        color = Sprite.color;
        color.a = 0;
        Sprite.color = color;

        yield return new WaitForSeconds(time);
        ActiveFalse();
    }

    /// <summary>
    /// Only colliders tagged Player count.
    /// </summary>
    protected void OnTriggerEnter(Collider coll)
    {
        if (coll.gameObject.tag != "Player") return;
        if (eatCk) return;
        eatCk = true;


        float _scoreAdd = gameInfo.player.GetCharAbilityList(ABILITYTYPE.AT_BIGSTAR_MUL_S);
        float _scoreAddBigCoin = gameInfo.player.GetCharAbilityList(ABILITYTYPE.AT_BIGCOIN_MUL_C);

        float _addGiant = 0;
        if (gameInfo.player.Giant)
        {
            _addGiant = gameInfo.player.GetCharAbilityList(ABILITYTYPE.AT_GIANT_PLUS_S);
        }

        // Rank 1 gives 3, rank 2 gives 2, any other rank gives 1; the multiplier is used only for
        // upgraded candy.
        float rankMultiplier = 0;
        switch (gameInfo.player.Ranking)
        {
            case 1:
                rankMultiplier = 3;
                break;
            case 2:
                rankMultiplier = 2;
                break;
            default:
                rankMultiplier = 1;
                break;
        }



        Obj_Type _type = (Obj_Type)GetType();

        // Upgrade takes precedence over ChangeCoin; an upgraded item that is neither coin nor
        // candy adds no score here.
        if (Upgrade)
        {
            if (_type.IsCoin())
            {
                gameInfo.AddUpgradeScore(_type, _scoreAdd, 1, 0, _addGiant);
            }
            else if (_type.IsCandy())
            {
                gameInfo.AddUpgradeScore(_type, _scoreAddBigCoin, rankMultiplier, 0, _addGiant);
            }
        }
        else if (ChangeCoin)
        {
            gameInfo.AddScore(Obj_Type.OT_GoldCoin, _addGiant);

        }
        else
        {
            gameInfo.AddScore(_type, _addGiant);

        }

        switch ((BaseObject.Obj_Type)GetType())
        {
            case (BaseObject.Obj_Type.OT_BronzeCoin):

                this.SoundPlay(GameSound.game_coinA);
                break;

            case (BaseObject.Obj_Type.OT_SilverCoin):

                this.SoundPlay(GameSound.game_coinB);
                break;
            case (BaseObject.Obj_Type.OT_GoldCoin):

                this.SoundPlay(GameSound.game_coinC);
                break;
            case (BaseObject.Obj_Type.OT_HighCoin):

                this.SoundPlay(GameSound.game_coinD);
                break;
        }

        this.tempPostion = this.t.position;
        tempPostion.x += 50;
        tempPostion.y += UnityEngine.Random.Range(40, 120);
        tempPostion.z = -11;



        // The coin effect is skipped during fever and while 8 or more coin effects are already
        // counted.
        if (gameInfo.GameState != GameInfo.GS_State.GS_FEVER && Effect_CoinGet.EffectCoinCnt < 8)
        {
            gameManagerbehaviour.OnGameEffect((int)EFFECTTYPE.COIN_EFFECT, this.t.transform.position);
        }


        tempPostion.x = tempPostion.y = tempPostion.z = 0;

        // A finished group adds the perfect-bonus ability to coin score and 100 to candy score;
        // results 2 and 0 add nothing here.
        switch (TriggerAction())
        {
            case 1:
                gameInfo.CurCoinScore += gameInfo.player.GetCharAbilityList(ABILITYTYPE.AT_PERFECT_PLUS_C);
                gameInfo.CurCandyScore += 100;
                break;
            case 2:

                break;
            case 0:

                break;
            default:

                break;
        }


    }




}
