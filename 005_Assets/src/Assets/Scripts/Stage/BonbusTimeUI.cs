/*
 * Drives the bonus-time screen: an intro animation, the boss HP bar, a level badge, four
 * gauge-pack sprites and a timer clock. SetVisible shows the screen and plays the two-part intro,
 * or hides the clock, and then refreshes from BonusTime. Each hit passes its damage to
 * BonusTime.Hit. When that returns true, LevelUp plays the level-change animation, advances
 * BonusTime and spawns the bag effect and treasure box. It also starts coroutines that throw
 * candies and coins from the boss and add score. Refresh1 and Refresh2 update the badge and the
 * gauges separately, and BossHpAniEvent calls them.
 */
using System.Collections;
using UnityEngine;

public class BonusTimeUI : MonoBehaviour
{
    #region Variables

    public UISlider bossHp;
    public CenterFontEffectBehaviour centerMessage;
    public BonusTimeClock clock;
    public UISprite grabBag;
    public UISprite grabBag1;
    public UISprite grabBag2;
    public UISprite grabBag3;
    public UISprite grabBagLevel;
    public AI_BOSS boss;
    public GameInfo gameInfo;
    public GameObject Intro;
    public GameManagerbehaviour effecter;


    /// <summary>
    /// Stays true while the first intro clip should be playing. Bonus_Intro_1 clears it when it
    /// switches to the second clip.
    /// </summary>
    public bool Bonus_Intro = true;
    #endregion Variables

    #region UIMonoBehaviour implements

    public void SetVisible(bool visible)
    {
        gameObject.SetActive(visible);

        if (visible)
        {
            Intro.SetActive(true);
            Intro.animation.PlayEx("Bonus_Intro_0");
            Bonus_Intro = true;
            StartCoroutine(Bonus_Intro_1());
        }
        else
        {
            clock.gameObject.SetActive(false);
        }
        Refresh();
    }
    /// <summary>
    /// Polls every 0.01 seconds until clip 0 has stopped, then plays clip 1 once and exits the
    /// loop.
    /// </summary>
    private IEnumerator Bonus_Intro_1()
    {
        while (Bonus_Intro)
        {
            yield return new WaitForSeconds(0.01f);
            if (!Intro.animation.IsPlayingEx("Bonus_Intro_0"))
            {
                Intro.animation.PlayEx("Bonus_Intro_1");
                Bonus_Intro = false;
            }
        }
    }
    public void Refresh()
    {
        // Example: Level 3 gives tmpLevel 2, so the gauges read GaugePack_02 to GaugePack_05 and
        // the badge reads lv03. Level 9 gives 08, 09, 09, 09, since the last three gauges cap at
        // 9. The first gauge is not capped here, while Refresh2 caps all four.
        int tmpLevel = BonusTime.Level - 1;
        grabBag.spriteName = "GaugePack_0" + tmpLevel;
        // Badge names are built as lv0 plus the level, so 10 needs its own name.
        if (BonusTime.Level == 10)
        {
            grabBagLevel.spriteName = "lv10";
        }
        else
        {
            grabBagLevel.spriteName = "lv0" + BonusTime.Level;
        }
        tmpLevel++;
        grabBag1.spriteName = "GaugePack_0" + ((tmpLevel > 9) ? 9 : tmpLevel);
        tmpLevel++;
        grabBag2.spriteName = "GaugePack_0" + ((tmpLevel > 9) ? 9 : tmpLevel);
        tmpLevel++;
        grabBag3.spriteName = "GaugePack_0" + ((tmpLevel > 9) ? 9 : tmpLevel);
        RefreshHP();
    }
    public void Refresh1()
    {
        if (BonusTime.Level == 10)
        {
            grabBagLevel.spriteName = "lv10";
        }
        else
        {
            grabBagLevel.spriteName = "lv0" + BonusTime.Level;
        }
    }
    public void Refresh2()
    {
        int tmpLevel = BonusTime.Level - 1;
        grabBag.spriteName = "GaugePack_0" + ((tmpLevel > 9) ? 9 : tmpLevel);
        tmpLevel++;
        grabBag1.spriteName = "GaugePack_0" + ((tmpLevel > 9) ? 9 : tmpLevel);
        tmpLevel++;
        grabBag2.spriteName = "GaugePack_0" + ((tmpLevel > 9) ? 9 : tmpLevel);
        tmpLevel++;
        grabBag3.spriteName = "GaugePack_0" + ((tmpLevel > 9) ? 9 : tmpLevel);
        RefreshHP();
    }

    public void SetFeverMessageVisible(bool visible)
    {
    }

    private void OnBonusLetterEnd()
    {
    }

    #endregion UIMonoBehaviour implements

    #region Methods

    public void BeginTimer()
    {
        clock.gameObject.SetActive(true);
        // The clock always starts with 7 seconds.
        clock.BeginTimer(7.0f);
    }

    public void Hit()
    {
        Hit(BonusTime.GetDamage());
    }
    public void PetHit()
    {
        Hit(BonusTime.GetPetDamage());
    }
    public void Hit(float damage)
    {
        // When this returns true, LevelUp runs and the bomb sound plays. The HP bar refreshes in
        // both cases.
        if (BonusTime.Hit(damage))
        {
            LevelUp();
            GameSoundBehaviour.Instance.PlaySound(GameDefine.GameSound.game_mini_bomb);
        }


        RefreshHP();
    }

    private void RefreshHP()
    {
        // The slider value is remaining stamina divided by the full Stamina, so 30 of 120 gives
        // 0.25.
        bossHp.sliderValue = BonusTime.GetStamina() / BonusTime.GetInfo().Stamina;
    }

    private void LevelUp()
    {
        // gameInfo may be empty. GenerateCoin and GenerateItems read it later, so it is filled
        // here before they start.
        if (gameInfo == null)
            gameInfo = GameInfo.GetInstance();
        transform.FindChild("BossHp").animation.PlayEx("Bonus_ChangeLevel");
        BonusTime.LevelUp();
        // The bag effect appears 80 units above the boss and 100 units lower on z.
        Vector3 EffectPos = boss.transform.position;
        EffectPos.y += 80.0f;
        EffectPos.z -= 100f;
        effecter.OnGameEffect((int)BaseObject.Obj_Type.OT_Effect_Exp_Bag, EffectPos);
        GameInfo.GetInstance().IncrementMissionCnt(MissionCountType.BonusTimeBox);

        boss.BeginBonusTimeAnim();
        boss.treasureBox.DropDown(transform, BonusTime.Level);

        // Both coroutines run side by side with a 0.2 second interval. One throws three candies,
        // each picked at random from the two types; the other throws two coins.
        StartCoroutine(GenerateItems(3, BaseObject.Obj_Type.OT_BigSpecCandy1, BaseObject.Obj_Type.OT_BigSpecCandy2));
        StartCoroutine(GenerateCoin(2));

    }
    private IEnumerator GenerateCoin(int count)
    {
        var cnt = 0;
        int objType = (int)BaseObject.Obj_Type.OT_BigBronezeCoin;
        while (true)
        {
            yield return new WaitForSeconds(0.2f);

            // The coin tier comes from the current BonusTime.Level: 0 to 2 bronze, 3 to 5 silver,
            // 6 to 8 gold, 9 to 10 high. Any other level keeps the previous type, which starts at
            // bronze.
            switch (BonusTime.Level)
            {
                case 0:
                case 1:
                case 2:
                    objType = (int)BaseObject.Obj_Type.OT_BigBronezeCoin;
                    break;
                case 3:
                case 4:
                case 5:
                    objType = (int)BaseObject.Obj_Type.OT_BigSilverCoin;
                    break;
                case 6:
                case 7:
                case 8:
                    objType = (int)BaseObject.Obj_Type.OT_BigGoldCoin;
                    break;
                case 9:
                case 10:
                    objType = (int)BaseObject.Obj_Type.OT_BigHighCoin;
                    break;
            }

            Vector3 pos = boss.transform.position;
            GameObject o = effecter.OnGameObject(objType, 
                pos, 
                Vector3.zero, Vector3.one);
            o.GetComponent<BigBaseCoin>().Throw();
            Transform trans = o.transform;
            // After Throw, the object is moved to y 200 and z -11 at the boss's x, and its scale
            // is reset to 1.
            trans.position = new Vector3(pos.x, 200.0f, -11.0f);
            trans.localScale = Vector3.one;

            if (++cnt >= count)
            {
                // The coin score is added once, after the last coin, using Level - 1. Level 5 at
                // that moment selects case 4 and adds 25. Values outside 0 to 10 add nothing.
                switch (BonusTime.Level - 1)
                {
                    case 0:
                    case 1:
                    case 2:
                        gameInfo.CurCoinScore += 15.0f;
                        break;
                    case 3:
                    case 4:
                    case 5:
                        gameInfo.CurCoinScore += 25.0f;
                        break;
                    case 6:
                    case 7:
                    case 8:
                        gameInfo.CurCoinScore += 35.0f;
                        break;
                    case 9:
                    case 10:
                        gameInfo.CurCoinScore += 50.0f;
                        break;
                }
                yield break;
            }
        }
    }
    /// <summary>
    /// Each spawn picks a random type from types. The two big special candies add 1100 or 1320 to
    /// HitScore, and each one ends the current mini-score popup with PostEffect before starting a
    /// new one.
    /// </summary>
    private IEnumerator GenerateItems(int count, params BaseObject.Obj_Type[] types)
    {
        var cnt = 0;
        while (true)
        {
            yield return new WaitForSeconds(0.2f);
            BaseObject.Obj_Type objType = common.util.ArrayUtil.Rand(types);
            Vector3 pos = boss.transform.position;
            GameObject o = effecter.OnGameObject((int)objType, pos, Vector3.zero, Vector3.one);
            o.GetComponent<BaseCandy>().Throw();
            switch (objType)
            {
                case BaseObject.Obj_Type.OT_BigSpecCandy1:
                    gameInfo.HitScore += 1100.0f;
                    if (gameInfo.effect_Miniscore != null)
                    {
                        gameInfo.effect_Miniscore.PostEffect();
                    }
                    gameInfo.effect_Miniscore = effecter.OnGameEffect((int)BaseObject.Obj_Type.OT_Effect_MiniScore, new Vector3(500, 300, -20)).GetComponent<Effect_MiniScore>();
                    gameInfo.effect_Miniscore.OnMiniScoreEffect(gameInfo.HitScore, true);
                    break;

                case BaseObject.Obj_Type.OT_BigSpecCandy2:
                    gameInfo.HitScore += 1320.0f;
                    if (gameInfo.effect_Miniscore != null)
                    {
                        gameInfo.effect_Miniscore.PostEffect();
                    }

                    gameInfo.effect_Miniscore = effecter.OnGameEffect((int)BaseObject.Obj_Type.OT_Effect_MiniScore, new Vector3(500, 300, -20)).GetComponent<Effect_MiniScore>();
                    gameInfo.effect_Miniscore.OnMiniScoreEffect(gameInfo.HitScore, true);
                    break;
            }
            Transform trans = o.transform;
            trans.position = new Vector3(pos.x, 200.0f, -11.0f);
            trans.localScale = Vector3.one;

            // With count 3, there are three spawns, the first 0.2 seconds after the coroutine
            // starts.
            if (++cnt >= count)
                break;
        }
    }
    #endregion Methods
}
