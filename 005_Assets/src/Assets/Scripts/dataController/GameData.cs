/*
 * Loads static game configuration from a binary spreadsheet into static maps and arrays, then
 * answers lookups on them. Init must run before the getters. It walks six sheets in a fixed order:
 * ReadIAP selects sheet 0 and each later reader advances one sheet, so the call order in Init
 * decides which sheet each reader parses. Characters, pets and in-game items share itemMap keyed
 * by ITEM_ID, and product2Item maps store product ids back to those keys. The extension classes
 * decode ITEM_ID ranges and step through character types, and IAP turns one purchase row into a
 * displayed price and amount.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using common;
using common.asset;
using common.log;
using common.math;
using common.util;

public static class GameData
{
    /// <summary>
    /// Fixed tuning values. Unlike the HP fields further down, none of these are overwritten when a
    /// sheet is loaded.
    /// </summary>
    public const int MAX_ITEM_COUNT = 99;
    public const float PERFECT_STAR = 100f;
    public const float SMASH = 1000f;
    public const float DOUBLE = 500f;
    public const float COMBO = 200f;
    public const float CRASH = 100f;
    public const float TREASURE = 5000f;
    public const float LOLLIPOP1 = 1100f;
    public const float LOLLIPOP2 = 1320f;
    public const float HIT = 3000f;
    public const float GOODSTART = 200f;
    public const int FRIEND_POINT_MAX = 500;
    public const int GIFT_POINT = 100;
    /// <summary>
    /// Indexed by level minus one; filled by ReadExp and read through GetExpEffect.
    /// </summary>
    private static Exp[] expEffects;
    private static IAP[] rubyIAP;
    private static IAP[] goldIAP;
    private static IAP[] energyIAP;
    private static IAP[] partyTicketIAP;
    public static string marketAppLink;
    public static int rankingResetRemainTime;
    public static common.log.Logger log = common.log.LogManager.GetLogger(typeof(GameData));
    /// <summary>
    /// Shared by characters, pets and in-game items, so a later reader writing the same ITEM_ID
    /// replaces the earlier entry. ReadCharPetData runs before ReadInGameItem.
    /// </summary>
    private static Dictionary<ITEM_ID, ItemInfo> itemMap = new Dictionary<ITEM_ID, ItemInfo>();
    /// <summary>
    /// Maps a store product id to its item. Character and pet ids are stored with "RUBY" and "GOLD"
    /// suffixes; in-game item ids are stored as they are.
    /// </summary>
    private static Dictionary<string, ITEM_ID> product2Item = new Dictionary<string, ITEM_ID>();
    private static Dictionary<ITEM_ID, LevelUpItemInfo> levelUpItems = new Dictionary<ITEM_ID, LevelUpItemInfo>();
    private static Dictionary<int, SkillTable> skillTable = new Dictionary<int, SkillTable>();
    private static Dictionary<int, Translator> missionUnlockCond = new Dictionary<int, Translator>();
    /// <summary>
    /// Default summon prices; ReadInGameItem overwrites both from the fifth sheet.
    /// </summary>
    public static int rubySummon = 20;
    public static int coinSummon = 4000;
    private static Dictionary<int, TutorialMessage> tutorialMessages = new Dictionary<int, TutorialMessage>();
    private static List<InGameEvent> inGameEvent0 = new List<InGameEvent>();
    /// <summary>
    /// Defaults that stay in effect until ReadLevelUpItem replaces them with column K values from
    /// the level-up sheet.
    /// </summary>
    private static float checkPointHp = 32f;
    private static float collisionHp = -5f;
    private static float trampleHp = 2f;
    private static float hpRecoverItem = 14f;
    private static float lastSpurt = 10f;
    /// <summary>
    /// Read-only view of checkPointHp, so callers cannot change the loaded value.
    /// </summary>
    public static float CHECK_POINT_HP
    {
        get
        {
            return checkPointHp;
        }
    }

    public static float LAST_SPURT
    {
        get
        {
            return lastSpurt;
        }
    }

    public static float HP_RECOVER_ITEM
    {
        get
        {
            return hpRecoverItem;
        }
    }

    public static float COLLISION_HP
    {
        get
        {
            return collisionHp;
        }
    }

    public static float TRAMPLE_HP
    {
        get
        {
            return trampleHp;
        }
    }

    /// <summary>
    /// The readers share one MSExcel cursor and move from sheet to sheet, so reordering these calls
    /// makes each reader parse the wrong sheet.
    /// </summary>
    public static void Init(byte[] bytes)
    {
        MSExcel item = new MSExcel(bytes, ExcelSourceType.binary);
        ReadIAP(item);
        ReadLevelUpItem(item);
        ReadSkillTable(item);
        ReadCharPetData(item);
        ReadInGameItem(item);
        ReadExp(item);
    }

    /// <summary>
    /// Loads fixed rows 158 to 209. A row with a message key starts a new TutorialMessage. A row
    /// with an empty key adds another translated line to the message started most recently, so
    /// consecutive rows build one message.
    /// </summary>
    public static void InitTutorial(byte[] bytes)
    {
        MSExcel excel = new MSExcel(bytes, ExcelSourceType.binary);
        TutorialMessage tutorialMessage = null;
        for (int i = 158; i <= 209; i++)
        {
            int messageNo = excel.getCellInt(i, 'E');
            string messageKey = excel.getCellString(i, 'F');
            string param1 = excel.getCellString(i, 'H');
            string param2 = excel.getCellString(i, 'I');
            string param3 = excel.getCellString(i, 'K');
            string korean = excel.getCellString(i, 'L');
            string japanese = excel.getCellString(i, 'M');
            string english = excel.getCellString(i, 'N');
            string chinese = excel.getCellString(i, 'O');
            string thai = excel.getCellString(i, 'P');
            // The Korean text serves as the translator's key, and each language column is stored
            // under its own SystemLanguage.
            Translator translator = new Translator(korean);
            translator[SystemLanguage.Korean] = korean;
            translator[SystemLanguage.Japanese] = japanese;
            translator[SystemLanguage.English] = english;
            translator[SystemLanguage.Chinese] = chinese;
            translator[SystemLanguage.Thai] = thai;
            if (!string.IsNullOrEmpty(messageKey))
            {
                tutorialMessage = new TutorialMessage(messageNo, messageKey);
                tutorialMessages[messageNo] = tutorialMessage;
            }
            tutorialMessage.Add(translator, param1, param2, param3);
        }
    }

    /// <summary>
    /// Selects sheet 0 explicitly, which resets the sheet cursor that all later readers advance
    /// from. Row ranges give 5 ruby, 5 gold, 2 energy and 1 ticket products.
    /// </summary>
    private static void ReadIAP(MSExcel xls)
    {
        xls.setSheet(0);
        rubyIAP = ReadIAP(xls, 5, 9, "Cash", "Ruby");
        goldIAP = ReadIAP(xls, 12, 16, "Ruby", "Coin");
        energyIAP = ReadIAP(xls, 19, 20, "Ruby", "Energy");
        partyTicketIAP = ReadIAP(xls, 23, 23, "Ruby", "Ticket");
    }

    private static void ReadLevelUpItem(MSExcel xls)
    {
        // Moves to the second sheet. It holds three level-up item columns plus HP tuning values in
        // column K, rows 3 to 7.
        xls.nextSheet();
        ReadLevelUpItem(xls, ITEM_ID.UPGRADE_STAR, 'C');
        ReadLevelUpItem(xls, ITEM_ID.UPGRADE_BONUS_TIME, 'E');
        ReadLevelUpItem(xls, ITEM_ID.UPGRADE_STAMINA, 'G');
        checkPointHp = xls.getCellFloat(3, 'K');
        hpRecoverItem = xls.getCellFloat(4, 'K');
        trampleHp = xls.getCellFloat(5, 'K');
        collisionHp = xls.getCellFloat(6, 'K');
        lastSpurt = xls.getCellFloat(7, 'K');
    }

    /// <summary>
    /// Uses a pair of columns: col holds upgrade values and the next column holds costs, starting
    /// at row 7. For 'C' the costs come from 'D', because char arithmetic adds one to the letter.
    /// The map key is the itemId argument, not the id read from row 5.
    /// </summary>
    private static void ReadLevelUpItem(MSExcel xls, ITEM_ID itemId, char col)
    {
        LevelUpItemInfo levelUpItemInfo = new LevelUpItemInfo();
        Translator translator = new Translator(itemId);
        Translator translator2 = new Translator(itemId);
        // Korean name and description sit in rows 3 and 4, and the other languages sit in row
        // pairs 27 to 34, with the name in the odd row.
        translator[SystemLanguage.Korean] = xls.getCellString(3, col);
        translator2[SystemLanguage.Korean] = xls.getCellString(4, col);
        translator[SystemLanguage.Japanese] = xls.getCellString(27, col);
        translator2[SystemLanguage.Japanese] = xls.getCellString(28, col);
        translator[SystemLanguage.English] = xls.getCellString(29, col);
        translator2[SystemLanguage.English] = xls.getCellString(30, col);
        translator[SystemLanguage.Chinese] = xls.getCellString(31, col);
        translator2[SystemLanguage.Chinese] = xls.getCellString(32, col);
        translator[SystemLanguage.Thai] = xls.getCellString(33, col);
        translator2[SystemLanguage.Thai] = xls.getCellString(34, col);
        levelUpItemInfo.productId = xls.getCellString(1, col);
        levelUpItemInfo.name = translator;
        levelUpItemInfo.desc = translator2;
        levelUpItemInfo.itemId = xls.getCellEnum<ITEM_ID>(5, col);
        // The length of the cost array decides how many level rows are read; upgradeValue is
        // filled with the same indexes.
        for (int i = 0; i < levelUpItemInfo.cost.Length; i++)
        {
            int row = i + 7;
            levelUpItemInfo.upgradeValue[i] = xls.getCellInt(row, col);
            levelUpItemInfo.cost[i] = xls.getCellInt(row, (char)(col + 1));
        }
        levelUpItems[itemId] = levelUpItemInfo;
    }

    /// <summary>
    /// Returns one IAP per row from 'from' to 'to' inclusive, so rows 5 to 9 give an array of
    /// length 5 with row 5 at index 0.
    /// </summary>
    private static IAP[] ReadIAP(MSExcel xls, int from, int to, string priceUnit, string amountUnit)
    {
        IAP[] array = new IAP[to - from + 1];
        for (int i = from; i <= to; i++)
        {
            IAP iap = new IAP();
            iap.productId = xls.getCellString(i, 'C');
            iap.price = xls.getCellDouble(i, 'D');
            // This value and the one two reads later are discarded. The reads appear to keep the
            // following getNextCell calls on the intended columns.
            xls.getNextCellInt();
            iap.amountPaid = xls.getNextCellInt();
            xls.getNextCellInt();
            iap.bonus1 = xls.getNextCellDouble();
            iap.bonus2 = xls.getNextCellDouble();
            iap.priceKRW = xls.getNextCellDouble();
            iap.priceJPY = xls.getNextCellDouble();
            iap.priceUnit = priceUnit;
            iap.amountUnit = amountUnit;
            // A zero regional price falls back to the base price. For example, price 3.0 with an
            // empty JPY cell gives priceJPY 3.0.
            if (iap.priceKRW == 0.0)
            {
                iap.priceKRW = iap.price;
            }
            if (iap.priceJPY == 0.0)
            {
                iap.priceJPY = iap.price;
            }
            array[i - from] = iap;
        }
        return array;
    }

    /// <summary>
    /// Moves to the fourth sheet. Rows 4 to 13 hold the unlock-condition texts that
    /// GetUnlockMission uses. Rows from 18 onward hold one character or pet each, read cell by cell
    /// after column B.
    /// </summary>
    private static void ReadCharPetData(MSExcel xls)
    {
        xls.nextSheet();
        for (int i = 4; i <= 13; i++)
        {
            int condId = xls.getCellInt(i, 'C');
            Translator translator = new Translator(condId);
            // Trims the text of each unlock condition; the other readers in this file store their
            // text untrimmed.
            translator[SystemLanguage.Korean] = xls.getCellString(i, 'D').Trim();
            translator[SystemLanguage.Japanese] = xls.getCellString(i, 'E').Trim();
            translator[SystemLanguage.English] = xls.getCellString(i, 'F').Trim();
            translator[SystemLanguage.Chinese] = xls.getCellString(i, 'G').Trim();
            translator[SystemLanguage.Thai] = xls.getCellString(i, 'H').Trim();
            missionUnlockCond[condId] = translator;
        }
        int lastRowNum = xls.getSheet().getLastRowNum();
        for (int j = 18; j <= lastRowNum + 1; j++)
        {
            ITEM_ID itemId = (ITEM_ID)xls.getCellInt(j, 'B');
            string productId = xls.getNextCellString();
            string resourceName = xls.getNextCellString();
            bool enabled = xls.getNextCellBool();
            // A disabled row is skipped before its remaining cells are read, so it adds nothing to
            // itemMap or product2Item.
            if (!enabled)
            {
                continue;
            }
            CHAR_GRADE grade = xls.getNextCellEnum<CHAR_GRADE>();
            int dateCode = xls.getNextCellInt();
            // The date is coded as digits: year = code / 10000, month = code % 10000 / 100, day =
            // code % 100. The resulting midnight is then moved back nine hours.
            DateTime date = new DateTime(dateCode / 10000, dateCode % 10000 / 100, dateCode % 100).AddHours(-9.0);
            xls.getNextCellInt();
            int valueA = xls.getNextCellInt();
            int valueB = xls.getNextCellInt();
            int valueC = xls.getNextCellInt();
            int valueD = xls.getNextCellInt();
            int valueE = xls.getNextCellInt();
            List<SkillAbility> skills = new List<SkillAbility>();
            // The first two skills store a separate value per level. The level indexer is 1-based,
            // so levels 1 to MAX_LEVEL are filled.
            for (int s = 0; s < 2; s++)
            {
                SkillAbility skillAbility = new SkillAbility();
                string indexText = xls.getNextCellString();
                // An empty index cell gives -1, which GetSkillDesc treats as "no skill" and
                // GetAbilitySum never matches with a valid ability type.
                skillAbility.index = ((!string.IsNullOrEmpty(indexText)) ? int.Parse(indexText) : (-1));
                for (int level = 0; level < PetInfo.MAX_LEVEL; level++)
                {
                    skillAbility[level + 1] = xls.getNextCellFloat();
                }
                skills.Add(skillAbility);
            }
            // The next two skills read one value and copy it to every level, so their strength
            // does not change with level.
            for (int s = 0; s < 2; s++)
            {
                SkillAbility skillAbility2 = new SkillAbility();
                string indexText2 = xls.getNextCellString();
                skillAbility2.index = ((!string.IsNullOrEmpty(indexText2)) ? int.Parse(indexText2) : (-1));
                float fixedValue = xls.getNextCellFloat();
                for (int level = 0; level < PetInfo.MAX_LEVEL; level++)
                {
                    skillAbility2[level + 1] = fixedValue;
                }
                skills.Add(skillAbility2);
            }
            int[] levelValues = new int[PetInfo.MAX_LEVEL];
            for (int n = 0; n < levelValues.Length; n++)
            {
                levelValues[n] = xls.getNextCellInt();
            }
            Translator nameText = new Translator("name");
            nameText[SystemLanguage.Korean] = xls.getNextCellString();
            nameText[SystemLanguage.Japanese] = xls.getNextCellString();
            nameText[SystemLanguage.English] = xls.getNextCellString();
            nameText[SystemLanguage.Chinese] = xls.getNextCellString();
            nameText[SystemLanguage.Thai] = xls.getNextCellString();
            Translator mainSkill1Text = new Translator("mainSkill1");
            mainSkill1Text[SystemLanguage.Korean] = xls.getNextCellString();
            mainSkill1Text[SystemLanguage.Japanese] = xls.getNextCellString();
            mainSkill1Text[SystemLanguage.English] = xls.getNextCellString();
            mainSkill1Text[SystemLanguage.Chinese] = xls.getNextCellString();
            mainSkill1Text[SystemLanguage.Thai] = xls.getNextCellString();
            Translator mainSkill2Text = new Translator("mainSkill2");
            mainSkill2Text[SystemLanguage.Korean] = xls.getNextCellString();
            mainSkill2Text[SystemLanguage.Japanese] = xls.getNextCellString();
            mainSkill2Text[SystemLanguage.English] = xls.getNextCellString();
            mainSkill2Text[SystemLanguage.Chinese] = xls.getNextCellString();
            mainSkill2Text[SystemLanguage.Thai] = xls.getNextCellString();
            Translator skillSummaryText = new Translator("skillSummary");
            skillSummaryText[SystemLanguage.Korean] = xls.getNextCellString();
            skillSummaryText[SystemLanguage.Japanese] = xls.getNextCellString();
            skillSummaryText[SystemLanguage.English] = xls.getNextCellString();
            skillSummaryText[SystemLanguage.Chinese] = xls.getNextCellString();
            skillSummaryText[SystemLanguage.Thai] = xls.getNextCellString();
            // valueC and valueD go to ItemInfo, while valueE, valueA and valueB go to the pet or
            // character constructor, in that order.
            ItemInfo itemInfo = new ItemInfo(itemId, productId, resourceName, nameText, valueC, valueD);
            PetInfo petInfo = null;
            // Ids from 40000 to 43999 become CharInfo and all others become PetInfo. CharInfo is
            // stored in a PetInfo variable here.
            petInfo = ((!itemId.IsChar()) ? new PetInfo(itemInfo, grade, valueE, valueA, valueB, skills, levelValues, mainSkill1Text, mainSkill2Text, skillSummaryText, date) : new CharInfo(itemInfo, grade, valueE, valueA, valueB, skills, levelValues, mainSkill1Text, mainSkill2Text, skillSummaryText, date));
            // The sheet row number is kept as the display order.
            petInfo.order = j;
            // When an entry already exists, as happens when Init is called again, its sale product
            // and event settings carry over to the freshly read entry.
            if (itemMap.Get(itemId) != null)
            {
                PetInfo existing = (PetInfo)itemMap.Get(itemId);
                petInfo.saleProduct = existing.saleProduct;
                petInfo.SetEvent(existing.GetEventType(), existing.GetEventBeginDate(), existing.GetEventEndDate(), existing.GetEventScale());
            }
            itemMap[itemId] = petInfo;
            // Both suffixed product ids resolve to the same item, whichever currency the purchase
            // uses.
            product2Item[productId + "RUBY"] = itemId;
            product2Item[productId + "GOLD"] = itemId;
        }
    }

    /// <summary>
    /// Moves to the third sheet and reads from row 5 to the last row. A row is kept only if its id
    /// is not negative and it has Korean text.
    /// </summary>
    private static void ReadSkillTable(MSExcel xls)
    {
        xls.nextSheet();
        int lastRowNum = xls.getSheet().getLastRowNum();
        for (int i = 5; i <= lastRowNum + 1; i++)
        {
            int id = xls.getCellInt(i, 'B');
            float cooltime = xls.getCellFloat(i, 'E');
            string korean = xls.getCellString(i, 'G');
            string japanese = xls.getCellString(i, 'H');
            string english = xls.getCellString(i, 'I');
            string chinese = xls.getCellString(i, 'J');
            string thai = xls.getCellString(i, 'K');
            if (id >= 0 && !string.IsNullOrEmpty(korean))
            {
                Translator translator = new Translator(korean);
                translator[SystemLanguage.Korean] = korean;
                translator[SystemLanguage.Japanese] = japanese;
                translator[SystemLanguage.English] = english;
                translator[SystemLanguage.Chinese] = chinese;
                translator[SystemLanguage.Thai] = thai;
                skillTable[id] = new SkillTable(id, cooltime, translator);
            }
        }
    }

    /// <summary>
    /// Moves to the fifth sheet. C2 and C3 hold the summon prices; item rows start at 11, and a row
    /// with an empty column B key is skipped.
    /// </summary>
    private static void ReadInGameItem(MSExcel xls)
    {
        xls.nextSheet();
        rubySummon = xls.getCellInt(2, 'C');
        coinSummon = xls.getCellInt(3, 'C');
        int lastRowNum = xls.getSheet().getLastRowNum();
        for (int i = 11; i <= lastRowNum + 1; i++)
        {
            string key = xls.getCellString(i, 'B');
            if (string.IsNullOrEmpty(key))
            {
                continue;
            }
            ITEM_ID itemId = xls.getNextCellEnum<ITEM_ID>();
            string productId = xls.getNextCellString();
            int price = xls.getNextCellInt();
            // These two cells are read and ignored, so that the name texts that follow line up.
            xls.getNextCellString();
            xls.getNextCellString();
            Translator translator = new Translator("name");
            translator[SystemLanguage.Korean] = xls.getNextCellString();
            translator[SystemLanguage.Japanese] = xls.getNextCellString();
            translator[SystemLanguage.English] = xls.getNextCellString();
            translator[SystemLanguage.Chinese] = xls.getNextCellString();
            translator[SystemLanguage.Thai] = xls.getNextCellString();
            Translator translator2 = new Translator("skill");
            translator2[SystemLanguage.Korean] = xls.getNextCellString();
            translator2[SystemLanguage.Japanese] = xls.getNextCellString();
            translator2[SystemLanguage.English] = xls.getNextCellString();
            translator2[SystemLanguage.Chinese] = xls.getNextCellString();
            translator2[SystemLanguage.Thai] = xls.getNextCellString();
            int no = 0;
            InGameItemInfo inGameItemInfo = new InGameItemInfo(itemId, productId, price, no, translator, translator2, key);
            itemMap[itemId] = inGameItemInfo;
            product2Item[productId] = itemId;
        }
    }

    /// <summary>
    /// Moves to the sixth sheet. Column A holds a level, and a row whose level is 0 or less is
    /// skipped. Level n is stored at index n - 1, so level 1 goes to index 0.
    /// </summary>
    private static void ReadExp(MSExcel xls)
    {
        xls.nextSheet();
        int lastRowNum = xls.getSheet().getLastRowNum();
        expEffects = new Exp[lastRowNum];
        for (int i = 2; i <= lastRowNum + 1; i++)
        {
            Exp exp = new Exp();
            int level = xls.getCellInt(i, 'A');
            if (level > 0)
            {
                exp.exp = xls.getCellInt(i, 'B');
                exp.effect = xls.getCellDouble(i, 'C');
                expEffects[level - 1] = exp;
            }
        }
    }

    /// <summary>
    /// Returns an English label for each listed theme, and the generic "Theme" for any other value.
    /// </summary>
    public static string GetThemeTitle(ITEM_ID_CHAR_TYPE theme)
    {
        switch (theme)
        {
            case ITEM_ID_CHAR_TYPE.DEFAULT:
                return "Default Theme";
            case ITEM_ID_CHAR_TYPE.STUDENT:
                return "Student Theme";
            case ITEM_ID_CHAR_TYPE.WORKER:
                return "Worker Theme";
            case ITEM_ID_CHAR_TYPE.ALBA:
                return "Alba Theme";
            case ITEM_ID_CHAR_TYPE.DAILY:
                return "Daily Theme";
            case ITEM_ID_CHAR_TYPE.PARTY:
                return "Party Theme";
            case ITEM_ID_CHAR_TYPE.DIET:
                return "Diet Theme";
            case ITEM_ID_CHAR_TYPE.RAINY:
                return "Rainy Theme";
            case ITEM_ID_CHAR_TYPE.MUSICIAN:
                return "Musician Theme";
            case ITEM_ID_CHAR_TYPE.PIRATE:
                return "Pirate Theme";
            case ITEM_ID_CHAR_TYPE.VACATION:
                return "Vacation Theme";
            case ITEM_ID_CHAR_TYPE.VEHICLE:
                return "Vehicle Theme";
            case ITEM_ID_CHAR_TYPE.ELF:
                return "Elf Theme";
            default:
                return "Theme";
        }
    }

    /// <summary>
    /// Splits the id into its thousands part and a remainder: 41005 gives character 41000 and theme
    /// 5. Only MUSICIAN changes the theme part from "basic", and a character not listed gives an
    /// empty name part.
    /// </summary>
    public static string GetThumbRunnerTextureName(int itemID)
    {
        ITEM_ID_CHAR charType = (ITEM_ID_CHAR)(itemID / 1000 * 1000);
        ITEM_ID_CHAR_TYPE themeType = (ITEM_ID_CHAR_TYPE)(itemID % 1000);
        string themeName = "basic";
        switch (themeType)
        {
            case ITEM_ID_CHAR_TYPE.MUSICIAN:
                themeName = "music";
                break;
        }
        string charName = string.Empty;
        switch (charType)
        {
            case ITEM_ID_CHAR.BROWN:
                charName = "brown";
                break;
            case ITEM_ID_CHAR.CONY:
                charName = "cony";
                break;
            case ITEM_ID_CHAR.JAMES:
                charName = "james";
                break;
            case ITEM_ID_CHAR.MOON:
                charName = "moon";
                break;
            case ITEM_ID_CHAR.SALLY:
                charName = "sally";
                break;
        }
        return charName + "_" + themeName + "_run";
    }

    /// <summary>
    /// Returns the value at Level of the first skill whose index equals the ability type. It
    /// returns 0 when the item is not a CharInfo, so a pet also gives 0, or when no skill matches.
    /// </summary>
    public static float GetAbilitySum(ITEM_ID itemId, ABILITYTYPE AbilityType, int Level)
    {
        CharInfo charInfo = GetCharInfo(itemId);
        if (charInfo != null)
        {
            foreach (SkillAbility ability in charInfo.skills)
            {
                if (ability.index == (int)AbilityType)
                {
                    return ability.GetValue(Level);
                }
            }
        }
        return 0f;
    }

    /// <summary>
    /// Takes the thousands digit: 43002 / 1000 = 43, and 43 % 10 = 3.
    /// </summary>
    public static int GetCharacterTypeIndex(ITEM_ID ItemID)
    {
        return ((int)ItemID / 1000) % 10;
    }

    /// <summary>
    /// Continuing the example, 43002 gives index 3 and returns "James43002"; an index above 4
    /// returns null.
    /// </summary>
    public static string GetCharFileName(ITEM_ID ItemID)
    {
        switch (GetCharacterTypeIndex(ItemID))
        {
            case 0:
                return "Brown" + ItemID.Code();
            case 1:
                return "Cony" + ItemID.Code();
            case 2:
                return "Moon" + ItemID.Code();
            case 3:
                return "James" + ItemID.Code();
            case 4:
                return "Pet" + ItemID.Code();
            default:
                return null;
        }
    }

    public static List<CharInfo> GetAllCharInfo()
    {
        return GetAllCharInfo(ITEM_ID_CHAR.ALL);
    }

    /// <summary>
    /// ITEM_ID_CHAR.ALL accepts every character. The `as` cast adds null for any character key
    /// whose entry is not a CharInfo, and only a null entry is logged.
    /// </summary>
    public static List<CharInfo> GetAllCharInfo(ITEM_ID_CHAR charType)
    {
        List<CharInfo> list = new List<CharInfo>();
        foreach (KeyValuePair<ITEM_ID, ItemInfo> item in itemMap)
        {
            if (item.Key.IsChar() && (charType == ITEM_ID_CHAR.ALL || item.Key.GetCharType() == charType))
            {
                if (item.Value == null)
                {
                    log.Error(item.Key.ToString());
                }
                list.Add(item.Value as CharInfo);
            }
        }
        return list;
    }

    /// <summary>
    /// Keeps every id from 44000 up; an entry that is not a PetInfo is added as null.
    /// </summary>
    public static List<PetInfo> GetAllPetInfo()
    {
        List<PetInfo> list = new List<PetInfo>();
        foreach (KeyValuePair<ITEM_ID, ItemInfo> item in itemMap)
        {
            if (item.Key.IsPet())
            {
                list.Add(item.Value as PetInfo);
            }
        }
        return list;
    }

    public static CharInfo GetCharInfo(ITEM_ID itemId)
    {
        return GetItemInfo(itemId) as CharInfo;
    }

    public static PetInfo GetPetInfo(ITEM_ID itemId)
    {
        return GetItemInfo(itemId) as PetInfo;
    }

    /// <summary>
    /// When no InGameItemInfo exists, stores and returns an empty placeholder with price 0. The
    /// placeholder also replaces an entry of another type under the same id, and later calls return
    /// the same object.
    /// </summary>
    public static InGameItemInfo GetInGameItemInfo(ITEM_ID itemId)
    {
        InGameItemInfo inGameItemInfo = GetItemInfo(itemId) as InGameItemInfo;
        if (inGameItemInfo == null)
        {
            inGameItemInfo = new InGameItemInfo(itemId, null, 0, 0, null, null, null);
            itemMap[itemId] = inGameItemInfo;
        }
        return inGameItemInfo;
    }

    /// <summary>
    /// Returns null both for an unknown product id and for a known id with no itemMap entry.
    /// </summary>
    public static ItemInfo GetItemInfo(string productId)
    {
        ITEM_ID itemId = ProductToItemId(productId);
        if (itemId == ITEM_ID.NONE)
        {
            return null;
        }
        return GetItemInfo(itemId);
    }

    public static ItemInfo GetItemInfo(ITEM_ID itemId)
    {
        ItemInfo value = null;
        if (itemMap.TryGetValue(itemId, out value))
        {
            return value;
        }
        return null;
    }

    /// <summary>
    /// Relies on the item being present in itemMap.
    /// </summary>
    public static string ItemToProductId(ITEM_ID itemId)
    {
        ItemInfo itemInfo = GetItemInfo(itemId);
        return itemInfo.productId;
    }

    public static ITEM_ID ProductToItemId(string productId)
    {
        ITEM_ID value = ITEM_ID.NONE;
        if (product2Item.TryGetValue(productId, out value))
        {
            return value;
        }
        return ITEM_ID.NONE;
    }

    /// <summary>
    /// The Clamp call with bounds 1 and 30, followed by minus one, maps any level onto indexes 0 to
    /// 29, so level 0 reads index 0 and level 45 reads index 29.
    /// </summary>
    public static Exp GetExpEffect(int level)
    {
        return expEffects[MathUtil.Clamp(level, 1, 30) - 1];
    }

    /// <summary>
    /// Each IAP getter returns the stored array itself, so changes a caller makes show in later
    /// calls.
    /// </summary>
    public static IAP[] GetRubyIAP()
    {
        return rubyIAP;
    }

    public static IAP[] GetGoldIAP()
    {
        return goldIAP;
    }

    public static IAP[] GetEnergyIAP()
    {
        return energyIAP;
    }

    public static IAP[] GetPartyTicketIAP()
    {
        return partyTicketIAP;
    }

    /// <summary>
    /// The dictionary indexer throws KeyNotFoundException for an id that ReadSkillTable did not
    /// keep.
    /// </summary>
    public static float GetSkillCooltime(int skillId)
    {
        return skillTable[skillId].cooltime;
    }

    /// <summary>
    /// Negative ids, such as the -1 stored for an empty skill slot, give an empty string instead of
    /// a lookup.
    /// </summary>
    public static string GetSkillDesc(int skillId)
    {
        if (skillId < 0)
        {
            return string.Empty;
        }
        return skillTable[skillId].name.GetString();
    }

    /// <summary>
    /// Returns null for any id that is not one of the three level-up items.
    /// </summary>
    public static LevelUpItemInfo GetLevelUpInfo(ITEM_ID itemId)
    {
        LevelUpItemInfo value = null;
        levelUpItems.TryGetValue(itemId, out value);
        return value;
    }

    /// <summary>
    /// Ids 1 to 9 need the condition texts that ReadCharPetData loads. Id 0 and any unknown id
    /// share the single FreePass instance. The val argument is passed to each new mission as its
    /// target.
    /// </summary>
    public static UnlockMission GetUnlockMission(int id, int val)
    {
        switch (id)
        {
            case 0:
                return FreePassUnlockMission.Instance;
            case 1:
                return new SizeUnlockMission(new List<string>(), id, val, missionUnlockCond[id].GetString());
            case 2:
                // With ALL_CHAR_PET set, the mission gets an empty list instead of the user's pet
                // data.
                if (GameConfig.ALL_CHAR_PET)
                {
                    return new SizeUnlockMission(new List<string>(), id, val, missionUnlockCond[id].GetString());
                }
                return new SizeUnlockMission(UserAccount.GetAllUserPetData(), id, val, missionUnlockCond[id].GetString());
            case 3:
                return new ItemLevelUnlockMission(ITEM_ID.UPGRADE_STAR, id, val, missionUnlockCond[id].GetString());
            case 4:
                return new ItemLevelUnlockMission(ITEM_ID.UPGRADE_BONUS_TIME, id, val, missionUnlockCond[id].GetString());
            case 5:
                return new ItemLevelUnlockMission(ITEM_ID.UPGRADE_STAMINA, id, val, missionUnlockCond[id].GetString());
            case 6:
                return new AccountLevelUnlockMission(id, val, missionUnlockCond[id].GetString());
            case 7:
                return new PetLevelUnlockMission(10, id, val, missionUnlockCond[id].GetString());
            case 8:
                return new MaxScoreUnlockMission(id, val, missionUnlockCond[id].GetString());
            case 9:
                return new CharLevelUnlockMission(10, id, val, missionUnlockCond[id].GetString());
            default:
                return FreePassUnlockMission.Instance;
        }
    }

    /// <summary>
    /// Throws KeyNotFoundException for a message number that InitTutorial did not start.
    /// </summary>
    public static TutorialMessage GetTutorialMessage(int no)
    {
        return tutorialMessages[no];
    }

    public static List<InGameEvent> InGameEvent
    {
        get
        {
            return inGameEvent0;
        }
    }

    /// <summary>
    /// A null argument leaves the current events unchanged. Otherwise the list is refilled in
    /// place, so a reference already taken from InGameEvent sees the new contents.
    /// </summary>
    public static void SetPromotionInfo(List<InGameEvent> inGameEvent)
    {
        if (inGameEvent == null)
        {
            return;
        }
        inGameEvent0.Clear();
        inGameEvent0.AddRange(inGameEvent);
    }
}
/// <summary>
/// Immutable record for one skill row: its id, its cooldown and the translated text that
/// GetSkillDesc returns.
/// </summary>
public class SkillTable
{
    public readonly int id;
    public readonly float cooltime;
    public readonly Translator name;

    public SkillTable(int id, float cooltime, Translator name)
    {
        this.id = id;
        this.cooltime = cooltime;
        this.name = name;
    }
}
/// <summary>
/// One purchasable product row; price and the regional prices are in the sheet's own units.
/// </summary>
public sealed class IAP
{
    public string productId;
    public double price;
    public int amountPaid;
    public double bonus1;
    public double bonus2;
    public double priceKRW;
    public double priceJPY;
    public string priceUnit;
    public string amountUnit;

    /// <summary>
    /// Returns priceJPY when the app language is Japanese, and the base price in every other case;
    /// priceKRW is not used here.
    /// </summary>
    public double Price
    {
        get
        {
            if (BootStrapBehaviour.Instance.lang == SystemLanguage.Japanese)
            {
                return priceJPY;
            }
            return price;
        }
    }

    /// <summary>
    /// Adds both bonus ratios to the base amount and truncates: amountPaid 100 with bonuses 0.5 and
    /// 0.25 gives 100 * 1.75 = 175.
    /// </summary>
    public int Amount
    {
        get
        {
            return (int)(amountPaid * (1.0 + bonus1 + bonus2));
        }
    }

    public string Name
    {
        get
        {
            return Amount + " " + AmountUnit;
        }
    }

    /// <summary>
    /// The stored unit is a MessagePool key such as "Ruby", so the text shown comes from that
    /// lookup.
    /// </summary>
    public string PriceUnit
    {
        get
        {
            return MessagePool.Get(priceUnit);
        }
    }

    public string AmountUnit
    {
        get
        {
            return MessagePool.Get(amountUnit);
        }
    }
}
/// <summary>
/// ITEM_ID ranges used here: 40000 to 43999 are characters, 44000 and above are pets, and 20000 and
/// above count as wearable, a range that also takes in characters and pets.
/// </summary>
public static class ITEM_ID_Method
{
    private static EnumUtil<ITEM_ID> ext = new EnumUtil<ITEM_ID>();

    public static bool IsChar(this ITEM_ID id)
    {
        return (int)id >= 40000 && (int)id < 44000;
    }

    public static bool IsPet(this ITEM_ID id)
    {
        return (int)id >= 44000;
    }

    public static bool IsLevelUp(this ITEM_ID id)
    {
        return id == ITEM_ID.UPGRADE_STAR || id == ITEM_ID.UPGRADE_BONUS_TIME || id == ITEM_ID.UPGRADE_STAMINA;
    }

    public static bool IsWearableItem(this ITEM_ID id)
    {
        return (int)id >= 20000;
    }

    public static ITEM_ID_CHAR GetCharType(this ITEM_ID id)
    {
        return (ITEM_ID_CHAR)(id.Code() / 1000 * 1000);
    }

    public static bool IsRuby(this ITEM_ID id)
    {
        return id == ITEM_ID.FREE_RUBY || id == ITEM_ID.PAID_RUBY;
    }

    public static bool IsBooster(this ITEM_ID id)
    {
        // Codes 20001 to 20019 plus the random item ticket count as boosters.
        return (id.Code() >= 20001 && id.Code() < 20020) || id == ITEM_ID.RANDOM_ITEM_TICKET;
    }

    public static int Code(this ITEM_ID id)
    {
        return (int)id;
    }

    public static int Ordinal(this ITEM_ID id)
    {
        return ext.Ordinal(id);
    }

    public static ITEM_ID[] Values()
    {
        return ext.values;
    }
}
public static class ITEM_ID_CHAR_Method
{
    private static EnumUtil<ITEM_ID_CHAR> ext = new EnumUtil<ITEM_ID_CHAR>();

    public static readonly ITEM_ID_CHAR[] CHARS = new ITEM_ID_CHAR[4]
    {
    ITEM_ID_CHAR.BROWN,
    ITEM_ID_CHAR.CONY,
    ITEM_ID_CHAR.JAMES,
    ITEM_ID_CHAR.MOON
    };

    /// <summary>
    /// Adds the theme to the character's base value: 41000 with theme 5 gives 41005, the reverse of
    /// the split in GetThumbRunnerTextureName.
    /// </summary>
    public static ITEM_ID GetThemed(this ITEM_ID_CHAR id, ITEM_ID_CHAR_TYPE theme)
    {
        return (ITEM_ID)((int)id + (int)theme);
    }

    public static bool IsTypeOf(this ITEM_ID_CHAR id, ITEM_ID_CHAR c)
    {
        if (c == ITEM_ID_CHAR.ALL)
        {
            return true;
        }
        return id == c;
    }

    /// <summary>
    /// The codes number the characters Brown 1, Cony 2, Moon 3, James 4 and Sally 5, an order that
    /// differs from CHARS. ALL and any other value give 0.
    /// </summary>
    public static int Code(this ITEM_ID_CHAR id)
    {
        if (id == ITEM_ID_CHAR.ALL)
        {
            return 0;
        }
        if (id == ITEM_ID_CHAR.BROWN)
        {
            return 1;
        }
        if (id == ITEM_ID_CHAR.CONY)
        {
            return 2;
        }
        if (id == ITEM_ID_CHAR.MOON)
        {
            return 3;
        }
        if (id == ITEM_ID_CHAR.JAMES)
        {
            return 4;
        }
        if (id == ITEM_ID_CHAR.SALLY)
        {
            return 5;
        }
        return 0;
    }

    public static string GetName(this ITEM_ID_CHAR id)
    {
        return ext.GetName(id);
    }

    /// <summary>
    /// A character value is used directly as the item id of its default-themed variant.
    /// </summary>
    public static ITEM_ID GetBasicChar(this ITEM_ID_CHAR id)
    {
        return (ITEM_ID)id;
    }

    /// <summary>
    /// Finds id among the enum values and steps forward, wrapping to the start. It skips ALL and
    /// any value whose base id is in the pet range. If id is not found, the index equals Length and
    /// the first step moves to index 1.
    /// </summary>
    public static ITEM_ID_CHAR NextChar(this ITEM_ID_CHAR id)
    {
        ITEM_ID_CHAR[] array = Enum.GetValues(typeof(ITEM_ID_CHAR)) as ITEM_ID_CHAR[];
        int index = 0;
        while (index < array.Length && array[index] != id)
        {
            index++;
        }
        for (index = (index + 1) % array.Length; array[index] == ITEM_ID_CHAR.ALL || array[index].GetBasicChar().IsPet(); index = (index + 1) % array.Length)
        {
        }
        return array[index];
    }

    /// <summary>
    /// Searches backward for id, stopping at index 0 if no match is found. It then steps back,
    /// wrapping to the end, and skips ALL and pet-range values as NextChar does.
    /// </summary>
    public static ITEM_ID_CHAR PreviousChar(this ITEM_ID_CHAR id)
    {
        ITEM_ID_CHAR[] array = Enum.GetValues(typeof(ITEM_ID_CHAR)) as ITEM_ID_CHAR[];
        int index = array.Length - 1;
        while (index > 0 && array[index] != id)
        {
            index--;
        }
        index--;
        while (array[index] == ITEM_ID_CHAR.ALL || array[index].GetBasicChar().IsPet())
        {
            index--;
            if (index < 0)
            {
                index = array.Length - 1;
            }
        }
        return array[index];
    }
}
/// <summary>
/// Holds one image reference: its id, its URL and, once set, its texture.
/// </summary>
public class UrlData
{
    public string id;
    public string imageURL;
    public Texture2D texture;
    public UrlIdType idType;
    public IMAGE_STATE imageState;
    /// <summary>
    /// New instances start in ROUND image state.
    /// </summary>
    public UrlData()
    {
        imageState = IMAGE_STATE.ROUND;
    }

    public UrlIdType IdType
    {
        get
        {
            return idType;
        }
        set
        {
            idType = value;
        }
    }

    public enum IMAGE_STATE
    {
        ROUND,
        RECT
    }

    public enum UrlIdType
    {
        MemberNo,
        Mid,
        BannerId
    }
}
