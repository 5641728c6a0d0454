/*
 * Tracks the bonus-time boss stage in static state. Init reads stamina, coin and star values for
 * each of the MAX_LEVEL levels from a binary spreadsheet, then calls LevelUp. Each LevelUp adds
 * score, advances the level and refills the shared stamina from that level's row. Hit drains the
 * stamina and reports when it is used up. GetInfo reads row level minus one, so Init or Reset must
 * have raised the level to at least 1 first.
 */
using System;

using UnityEngine;

using common.asset;

public static class BonusTime
{
    public class BonusTimeInfo
    {
        public readonly string level;
        
        private readonly RSAInt stamina = new RSAInt();
        public int Stamina { get { return this.stamina.Value; } }
        
        private readonly RSAInt coin = new RSAInt();
        public int Coin { get { return this.coin.Value; } }
        
        private readonly RSAInt star = new RSAInt();
        public int Star { get { return this.star.Value; } }
        
        public BonusTimeInfo(string level, int stamina, int coin, int star)
        {
            this.level = level;
            this.stamina.Value = stamina;
            this.coin.Value = coin;
            this.star.Value = star;
        }
    }

    public const int MAX_LEVEL = 10;
    public const float TIME = 7f;

    private static float stamina;
    private static BonusTimeInfo[] info = new BonusTimeInfo[MAX_LEVEL];

    private static int bossLevel = 0;

    public static void LevelUp()
    {
        // The bonus uses the level before it is raised: going from level 3 to 4 adds 6000, and the
        // first call after Reset adds 0.
        GameInfo.GetInstance().BonusTimeScore += 2000 * bossLevel;

        // The clamp keeps the level at 10 or below, so GetInfo never reads past info[9].
        bossLevel = Math.Min(bossLevel + 1, MAX_LEVEL);
        BonusTime.stamina = GetInfo().Stamina;
    }

    public static int Level
    {
        get { return bossLevel; }
    }

    /// <summary>
    /// Reset this instance.
    /// </summary>
    public static void Reset()
    {
        bossLevel = 0;
        // Going from 0 to 1 through LevelUp adds no score and loads row 0's stamina.
        LevelUp();
    }
    
    public static void Init(byte[] bytes)
    {
        MSExcel excel = new MSExcel(bytes, ExcelSourceType.binary);
        for (int i =0; i < info.Length; i++)
        {
            // Spreadsheet rows 5 to 14 feed info[0] to info[9], one level per row, using columns B
            // to E.
            string level = excel.getCellString(5 + i, 'B');
            int stamina = excel.getCellInt(5 + i, 'C');
            int coin = excel.getCellInt(5 + i, 'D');
            int star = excel.getCellInt(5 + i, 'E');
            
            info[i] = new BonusTimeInfo(level, stamina, coin, star);
        }

        LevelUp();
    }

    public static BonusTimeInfo GetInfo()
    {
        // Level 1 reads info[0] and level 10 reads info[9].
        return info[bossLevel- 1];
    }

    public static float GetStamina()
    {
        return BonusTime.stamina;
    }

    public static float GetDamage()
    {
        float baseVal = UserAccount.GetInGameItemData(ITEM_ID.UPGRADE_BONUS_TIME).GetLevelUpValue();
        // The ability value is a percentage added on top of the upgrade value: a base of 50 with
        // ability 20 gives 50 + 10 = 60.
        return baseVal + (baseVal / 100f * GameInfo.GetInstance().player.GetCharAbilityList(ABILITYTYPE.AT_ATTACKUP));
    }

    public static float GetPetDamage()
    {
        // Percentage of the current level's full stamina: stamina 200 with ability 15 gives 30.
        return (GetInfo().Stamina / 100f * GameInfo.GetInstance().pet.GetCharAbilityList(ABILITYTYPE.AT_MINIGAME_SCOREUP));
    }

    /// <summary>
    /// 終了判定
    /// </summary>
	/// <returns><c>true</c>, if hit was boned, <c>false</c> otherwise.</returns>
	/// <param name="damage">Damage.</param>
	public static bool Hit(float damage)
    {
        // Clamped at zero: stamina 5 hit for 8 becomes 0, and the method returns true.
        stamina = Math.Max(0, stamina - damage);
        return BonusTime.stamina <= 0;
    }
}
