/*
 * Keeps per-run game state in GameInfo, a lazily created shared instance, and tallies mission
 * progress in MissionCounter. GameInfo stores the game state, movement tables per speed step and
 * enemy type, coin and candy scores, stamina and check points. Pickups go through AddScore and
 * AddUpgradeScore, which raise the scores and forward counts to the MissionCounter it owns. At the
 * end, GoldResult, ExpResult and ScoreResult combine those totals with the player's ability
 * ratios, in-game event multipliers and the random item. Init resets a run and fills the tables;
 * SetBonusRatio must run once player is set and before the results are read.
 */
using UnityEngine;
using System.Collections.Generic;
using common.util;

public class GameObjectCollect : MonoBehaviour
{
    void Start()
    {

    }
}
/// <summary>
/// 미션 관련 카운터
/// 게임 한판에서의 미션카운터, 누적 미션카운터 등을 표현할 때 사용
///
/// Increment(...) 는 값을 1 증가
/// </summary>
public class MissionCounter
{
    /// <summary>
    /// The column count of every table comes from CHARS, and reading with ALL sums the column of
    /// each value in it.
    /// </summary>
    private static readonly ITEM_ID_CHAR[] CHARS = EnumUtil<ITEM_ID_CHAR>.Values();

    /// <summary>
    /// Rows are addressed by MissionCountTypeMethod.Code and columns by ITEM_ID_CHAR_Method.Code,
    /// so both codes must fall inside the sizes taken from EnumUtil.
    /// </summary>
    private float[,] missionCount = new float[EnumUtil<MissionCountType>.Size(), CHARS.Length];
    /// <summary>
    /// Rows here are addressed by casting Obj_Type straight to int, so the enum values must run
    /// from 0 to Size-1.
    /// </summary>
    private float[,] objCount = new float[EnumUtil<BaseObject.Obj_Type>.Size(), CHARS.Length];
    /// <summary>
    /// Item counts are whole numbers; Set(ITEM_ID, ...) truncates its float argument.
    /// </summary>
    private int[,] itemCount = new int[EnumUtil<ITEM_ID>.Size(), CHARS.Length];
    #region 미션 카운터
    public float this[MissionCountType type]
    {
        get { return Get(type, ITEM_ID_CHAR.ALL); }
    }

    public float this[MissionCountType type, ITEM_ID_CHAR c]
    {
        get { return Get(type, c); }
    }

    /// <summary>
    /// Overloads without a character credit the character type of UserAccount.SelectedGameCharID.
    /// </summary>
    public void Increment(MissionCountType countType)
    {
        Add(countType, ITEM_ID_Method.GetCharType(UserAccount.SelectedGameCharID), 1);
    }

    public void Increment(MissionCountType countType, ITEM_ID_CHAR charType)
    {
        Add(countType, charType, 1);
    }

    public void Add(MissionCountType type, float sum)
    {
        Add(type, ITEM_ID_Method.GetCharType(UserAccount.SelectedGameCharID), sum);
    }

    public void Add(MissionCountType type, ITEM_ID_CHAR charType, float sum)
    {
        missionCount[MissionCountTypeMethod.Code(type), ITEM_ID_CHAR_Method.Code(charType)] += sum;
    }

    public float Get(MissionCountType countType)
    {
        return Get(countType, ITEM_ID_CHAR.ALL);
    }

    /// <summary>
    /// For ALL the cells of every character are added, e.g. 3 in one column and 2 in another return
    /// 5; any other type reads its single cell.
    /// </summary>
    public float Get(MissionCountType countType, ITEM_ID_CHAR charType)
    {
        if (charType == ITEM_ID_CHAR.ALL)
        {
            float sum = 0;

            foreach (ITEM_ID_CHAR ch in CHARS)
            {
                sum += missionCount[MissionCountTypeMethod.Code(countType), ITEM_ID_CHAR_Method.Code(ch)];
            }

            return sum;
        }

        return missionCount[MissionCountTypeMethod.Code(countType), ITEM_ID_CHAR_Method.Code(charType)];
    }

	public void Set(MissionCountType countType, ITEM_ID_CHAR c, float value)
	{
		missionCount[MissionCountTypeMethod.Code(countType), ITEM_ID_CHAR_Method.Code(c)] = value;
	}
    #endregion

    #region obj 카운터
    public float this[BaseObject.Obj_Type type]
    {
        get { return Get(type, ITEM_ID_CHAR.ALL); }
    }

    public float this[BaseObject.Obj_Type type, ITEM_ID_CHAR c]
    {
        get { return Get(type, c); }
    }

    public void Increment(BaseObject.Obj_Type objType)
    {
        Add(objType, ITEM_ID_Method.GetCharType(UserAccount.SelectedGameCharID), 1);
    }

    public void Increment(BaseObject.Obj_Type objType, ITEM_ID_CHAR charType)
    {
        Add(objType, charType, 1);
    }

    public void Add(BaseObject.Obj_Type objType, float sum)
    {
        Add(objType, ITEM_ID_Method.GetCharType(UserAccount.SelectedGameCharID), sum);
    }

    public void Add(BaseObject.Obj_Type type, ITEM_ID_CHAR charType, float sum)
    {
        objCount[(int)type, ITEM_ID_CHAR_Method.Code(charType)] += sum;
    }

    public float Get(BaseObject.Obj_Type objType, ITEM_ID_CHAR charType)
    {
        if (charType == ITEM_ID_CHAR.ALL)
        {
            float sum = 0;

            foreach (ITEM_ID_CHAR ch in CHARS)
            {
                sum += objCount[(int)objType, ITEM_ID_CHAR_Method.Code(ch)];
            }

            return sum;
        }
        return objCount[(int)objType, ITEM_ID_CHAR_Method.Code(charType)];
    }

	public void Set(BaseObject.Obj_Type objType, ITEM_ID_CHAR charType, float val)
	{
		objCount[(int)objType, ITEM_ID_CHAR_Method.Code(charType)] = val;
	}

	public void Set(ITEM_ID id, ITEM_ID_CHAR c, float value)
	{
		// The cast truncates toward zero, so 2.9 is stored as 2.
		itemCount[ITEM_ID_Method.Ordinal(id), ITEM_ID_CHAR_Method.Code(c)] = (int)value;
	}

    #endregion

    #region 아이템 카운터
    public void Increment(ITEM_ID id)
    {
        Increment(id, ITEM_ID_Method.GetCharType(UserAccount.SelectedGameCharID));
    }

    public void Increment(ITEM_ID id, ITEM_ID_CHAR charType)
    {
        itemCount[ITEM_ID_Method.Ordinal(id), ITEM_ID_CHAR_Method.Code(charType)]++;
    }

    public int Get(ITEM_ID id, ITEM_ID_CHAR charType)
    {
        if (charType == ITEM_ID_CHAR.ALL)
        {
            int sum = 0;

            foreach (ITEM_ID_CHAR ch in CHARS)
            {
                sum += itemCount[ITEM_ID_Method.Ordinal(id), ITEM_ID_CHAR_Method.Code(ch)];
            }

            return sum;
        }
        return itemCount[ITEM_ID_Method.Ordinal(id), ITEM_ID_CHAR_Method.Code(charType)];
    }
    #endregion

    /// <summary>
    /// Adds another counter into this one cell by cell, e.g. one game's counts into a running
    /// total. Both have equal dimensions because the sizes come from the same enums; game must not
    /// be null.
    /// </summary>
    public void Add(MissionCounter game)
    {
        for (int i = 0; i < missionCount.GetLength(0); i++)
        {
            for (int j = 0; j < CHARS.Length; j++)
            {
                missionCount[i, j] += game.missionCount[i, j];
            }
        }

        for (int i = 0; i < objCount.GetLength(0); i++)
        {
            for (int j = 0; j < CHARS.Length; j++)
            {
                objCount[i, j] += game.objCount[i, j];
            }
        }

        for (int i = 0; i < itemCount.GetLength(0); i++)
        {
            for (int j = 0; j < CHARS.Length; j++)
            {
                itemCount[i, j] += game.itemCount[i, j];
            }
        }
    }
}

public class GameInfo
{
    public readonly float MapDistance = 1300;

    public enum GS_State
    {
        GS_LOAD,
        GS_NORMAL,
        GS_FEVERINIT,
        GS_FEVER,
        GS_FEVEREND,
        GS_GAMEOVER,
        GS_StartDashBoost,
        GS_StartDashItem,
        GS_LastSpurt,
        GS_RunFast,
    };

    /// <summary>
    /// Read by IsFever and set through GameState.
    /// </summary>
    private GS_State gameState;

    public float GameMove_DelaTime;
    public Player player;

    public Pet pet;
    #region 이벤트 관련 캐릭터 setting 값 
    public const float StartDashItemMove = 28.0f;
    public const float StartDashBoostMove = 45.0f;

    public const float LastSpurtBoostMove = 45.0f;

    public const float RunFastMove = 20.0f;

    public const float FeverGameMove = 10.0f;

    public const float PlayerStartX = 200.0f;

    //Evnet Setting
    public const float GiantTime = 4;
    public const float StarUpgradeTime = 3;
    public const float CoinUpgradeTime = 3;
    public const float MagnetTime = 3;

    public const float StartDashBoostTime = 7.0f;
    public const float StartDashItemTime = 3.0f;

    public const float DyingPlusHp = 50.0f;

    public const float LastSpurtItmeTime = 6.0f;

    public const float RandCoinMagicTime = 3.0f;

    public const float RandSairtMagicTime = 3.0f;

    public const float RunFastTime = 3.0f;

    public const float BgStage = 30.0f;

    public const int LaserMax = 2;

    public float[] GameMove = new float[6];  //게임 이동 속도
    public float[] JumpSpeed = new float[6]; // 점프속도
    public float[] Gravity = new float[6];   // 중력값


    /// <summary>
    /// Rows cover only GameSpeed1 to GameSpeed4 and columns are addressed by EnermyType; Init
    /// writes these tables, not GameMove, JumpSpeed or Gravity.
    /// </summary>
    public float[,] GameMoveRec = new float[4, 6];  //게임 이동 속도
    public float[,] JumpSpeedRec = new float[4, 6]; // 점프속도
    public float[,] GravityRec = new float[4, 6];   // 중력값


    public float StartDashMagnetTime;

    public float LastSpurtMagnetTime;
    #endregion
    #region 점수 관련 값
    /// <summary>
    /// Indexed by (int)Obj_Type; SetObjValue fills in four coin types, and every other entry stays
    /// 0.
    /// </summary>
    float[] objValue = new float[System.Enum.GetValues(typeof(BaseObject.Obj_Type)).Length];
    public float[] SoundPalyCheck = new float[System.Enum.GetValues(typeof(BaseObject.Obj_Type)).Length];
    float charBonusScore;
    public float CharBonusScore
    {
        get { return charBonusScore; }
        set { charBonusScore = value; }
    }
    float hitBonusScore;
    public float HitBonusScore
    {
        get { return hitBonusScore; }
        set { hitBonusScore = value; }
    }
    float curCoinScore;
    public float CurCoinScore
    {
        get { return curCoinScore; }
        set { curCoinScore = value; }
    }
    /// <summary>
    /// Read-only view of the same field as CurCoinScore.
    /// </summary>
    public float CurCoinScoreCache
    {
	get { return curCoinScore; }
    }
    float curCandyScore;
    public float CurCandyScore
    {
        get { return curCandyScore; }
        set { curCandyScore = value; }
    }
    public float CurCandyScoreCache
    {
	    get { return curCandyScore; }
    }
    float bonusTimeScore;
    public float BonusTimeScore
    {
        get { return bonusTimeScore; }
        set { bonusTimeScore = value; }
    }
    #endregion

    float totalstamina;
    public float TotalStamina
    {
        get { return totalstamina; }
        set { totalstamina = value; }
    }
    public float gameDistance;

	public float GameDistance
	{
		get { return gameDistance; }
		set { gameDistance = value; }
	}

    public string FullSet;

    public float MiniGameCnt;

    float stamina; //초

    /// <summary>
    /// Marked obsolete but still divides elapsed time in ExpResult.
    /// </summary>
    [System.Obsolete]
    public static float staminaReduceScale = 2f;

	VariousData.Map_Mode tempMapMode;

	public VariousData.Map_Mode TempMapMode
	{
		get { return tempMapMode; }
		set { tempMapMode = value; }
	}

    public VariousData.Map_Mode mapMode;

	public VariousData.Map_Mode MapMode
	{
		get { return mapMode; }
		set { mapMode = value; }
	}

	private MissionCounter missionCounter = new MissionCounter();
	
	public float Stamina
	{
		get { return stamina; }
		set { stamina = value; }
	}

	float time;

	public GameMode gameMode;

	[HideInInspector]
	public GameObject FeverObjet=null;

	public GameObject Result;

	public FeverUI[] feverUI = null;

	private Charactor_TYPE play_charactor;

	public Dictionary<Charactor_TYPE, int> RankingList;
	public List<int> RankingEventList;

	public bool BackgroudFile;
	public bool isActiveBonusTime;

	public enum GameMode
	{
		GM_Single,
		GM_Party,
	}

	private float expBonusRatio;

	public float ExpBonusRatio { get { return expBonusRatio; } }

	/// <summary>
	/// The ability value is read as a percentage, e.g. 20 becomes 0.2.
	/// </summary>
	private void SetExpBonusRatio()
	{
		expBonusRatio = player.GetCharAbilityList(ABILITYTYPE.AT_EXP_PER_E) / 100f;
	}

	/// <summary>
	/// Example: time 100, ratio 0.2, scale 2 gives (int)(100 * 1.2 / 2) = 60; one event with
	/// expBonus 1.5 makes 90, and RI_ExpDouble then gives 270. Each int cast truncates.
	/// </summary>
	public int ExpResult
	{
		get
		{
			float Result = 0;
            Result = (int)(time * (1 + ExpBonusRatio) / staminaReduceScale);
            float Rate = 1;

            var events = GameData.InGameEvent;

            foreach (InGameEvent Event in events)
            {
                Rate *= Event.expBonus;
            }
            Result = (int)(Result * Rate);
            if (randomItem == RandomItem.RI_ExpDouble)
            {
                Result *= 3f;
            }
			return (int)Result;
		}
	}

	private float goldBounsRatio;

	private void SetGoldBonusRatio()
	{
		goldBounsRatio = player.GetCharAbilityList(ABILITYTYPE.AT_GOLD_PER_C) / 100f;
	}

	public float GoldBonusRatio{
        get{ return goldBounsRatio;}
    }

    /// <summary>
    /// Example: 200 coins and ratio 0.1 give 220; an event with gameMoneyBonus 2 makes 440, and
    /// RI_GoldDouble then gives 2200.
    /// </summary>
    public int GoldResult
    {
        get
        {
            float Result = 0;
            Result = CurCoinScore * (1 + GoldBonusRatio);
           float Rate = 1;

            var events = GameData.InGameEvent;

            foreach (InGameEvent Event in events)
            {
                Rate *= Event.gameMoneyBonus;
            }
            Result =(int)( Result * Rate);
            if (randomItem == RandomItem.RI_GoldDouble)
            {
                Result *= 5;
            }
            return (int)Result;
        }
    }

    float scoreBonusRatio;


    private void SetScoreBonusRatio()
    {
        scoreBonusRatio = player.GetCharAbilityList(ABILITYTYPE.AT_SCORE_PER_S) / 100f;
    }

    public float ScoreBonusRatio { get { return scoreBonusRatio; } }

    /// <summary>
    /// Reads abilities from player, so player must be set; the result properties use whatever
    /// ratios the last call stored.
    /// </summary>
    public void SetBonusRatio()
  	{
        SetScoreBonusRatio();
		SetExpBonusRatio();
		SetGoldBonusRatio();
  	}

    public bool IsFever()
	{
		return gameState == GS_State.GS_FEVERINIT || gameState == GS_State.GS_FEVER || gameState == GS_State.GS_FEVEREND;
	}

    public int LevelBonusResult
    {
        get
        {
        // E.g. 500 candy at Lv 3 gives (500/100)*3 = 15.
        return (int)((CurCandyScore/100)*Lv);
        }
    }

    public int ScoreResult
	{
        
		get
        {
            float Result = 0;
			// The candy score is raised by the score ratio and truncated, multiplied by the grade
			// bonus of each event whose bonus character matches, and then LevelBonusResult is
			// added.
			Result = (int)(CurCandyScore * ( 1 + ScoreBonusRatio));
            var events = GameData.InGameEvent;
            foreach (InGameEvent Event in events)
            {
                // The selected character's type code is divided by 1000 with integer division and
                // taken modulo 40, e.g. 41003 gives 41 % 40 = 1, and this is compared with the
                // event's bonus character id.
                float EventID = ((int)ITEM_ID_Method.GetCharType(UserAccount.GetUserCharData().itemId) /1000) %  40;
                if (Event.bonusCharacterItemId == EventID)
                {
                    switch (UserAccount.GetUserCharData().grade)
                    {
                        case CHAR_GRADE.S: Result *= Event.itemBonusS; ; break;
                        case CHAR_GRADE.A: Result *= Event.itemBonusA; ; break;
                        case CHAR_GRADE.B: Result *= Event.itemBonusB; ; break;
                        case CHAR_GRADE.C: Result *= Event.itemBonusC; ; break;
                        default: break;
                    }
                }
            }
			return (int)Result+LevelBonusResult;
		}
	}


	public Charactor_TYPE Charactor_vaule
	{
		get { return play_charactor; }
		set { play_charactor = value; }
	}

	public GS_State GameState
	{
		get { return gameState; }
		set { gameState = value; }
	}

	public bool IsCurDie(BaseObject.Obj_State vaule)
	{
		switch (vaule)
		{
			case BaseObject.Obj_State.OS_DIE:
			case BaseObject.Obj_State.OS_DIE2:
			case BaseObject.Obj_State.OS_DIE3:
				return true;

			default:
				break;
		}

		return false;
	}

	private static GameInfo _instance;
	/// <summary>
	/// Created on the first call and reused afterwards; the constructor is public, so other
	/// instances are not ruled out.
	/// </summary>
	public static GameInfo GetInstance()
	{
		if (_instance == null)
		{
			_instance = new GameInfo();
		}
		return _instance;
	}

	public GameInfo()
	{
		GameDistance = 1100;
		GameMove_DelaTime = 0;
		RankingList = new Dictionary<Charactor_TYPE, int>();
		RankingEventList = new List<int>();

		// objValue is filled only here, once per instance; Init does not refill it.
		SetObjValue();
		BackgroudFile = false;
	}

	private void SetObjValue()
	{
		SetObjValue(BaseObject.Obj_Type.OT_BronzeCoin, 1);
		SetObjValue(BaseObject.Obj_Type.OT_SilverCoin, 2);
		SetObjValue(BaseObject.Obj_Type.OT_GoldCoin, 3);
        SetObjValue(BaseObject.Obj_Type.OT_HighCoin, 5);
	}

	private void SetObjValue(BaseObject.Obj_Type objType, float value)
    {
        objValue[(int)objType] = value;
    }

	/// <summary>
	/// Resets ranking, elapsed time, bonus time, mission counter, speed step and check points, and
	/// fills the Rec tables. Scores, stamina and game state are not reset here.
	/// </summary>
	public void Init()
	{
        RankingList.Clear();
        VariousData.GetInstance().InitObjTypeImageChange();

		time = 0;
        BonusTime.Reset();

        missionCounter = new MissionCounter();

		gamespeed = GameSpeed.GameSpeed1;
		GameMoveRec[(int)GameSpeed.GameSpeed1, (int)EnermyType.Normal]		= 11f; 
		GameMoveRec[(int)GameSpeed.GameSpeed1, (int)EnermyType.Political]	= 11.5f;
		GameMoveRec[(int)GameSpeed.GameSpeed1, (int)EnermyType.Teacher]		= 12f;
		GameMoveRec[(int)GameSpeed.GameSpeed1, (int)EnermyType.Youtuber]	= 13f;
		GameMoveRec[(int)GameSpeed.GameSpeed1, (int)EnermyType.Boss]		= 14f;
		GameMoveRec[(int)GameSpeed.GameSpeed1, (int)EnermyType.Coach]	    = 15f;

		JumpSpeedRec[(int)GameSpeed.GameSpeed1, (int)EnermyType.Normal]     = 1171.2f;
		JumpSpeedRec[(int)GameSpeed.GameSpeed1, (int)EnermyType.Political]  = 1228.8f;
		JumpSpeedRec[(int)GameSpeed.GameSpeed1, (int)EnermyType.Teacher]    = 1286.4f;
		JumpSpeedRec[(int)GameSpeed.GameSpeed1, (int)EnermyType.Youtuber]   = 1401f       ;
		JumpSpeedRec[(int)GameSpeed.GameSpeed1, (int)EnermyType.Boss]       = 1518f;
		JumpSpeedRec[(int)GameSpeed.GameSpeed1, (int)EnermyType.Coach]	    = 1636.8f;

		GravityRec[(int)GameSpeed.GameSpeed1, (int)EnermyType.Normal]       = 4293f   ;
		GravityRec[(int)GameSpeed.GameSpeed1, (int)EnermyType.Political]    = 4710f    ;
		GravityRec[(int)GameSpeed.GameSpeed1, (int)EnermyType.Teacher]      = 5148f    ;	
		GravityRec[(int)GameSpeed.GameSpeed1, (int)EnermyType.Youtuber]     = 6069.6f ;
		GravityRec[(int)GameSpeed.GameSpeed1, (int)EnermyType.Boss]         = 7083f    ;
		GravityRec[(int)GameSpeed.GameSpeed1, (int)EnermyType.Coach]	    = 8184f    ;
																  

		// No Coach entry is written for GameSpeed2 to GameSpeed4 in any of the three tables.
		GameMoveRec[(int)GameSpeed.GameSpeed2, (int)EnermyType.Normal]      = 10.5f  ;
		GameMoveRec[(int)GameSpeed.GameSpeed2, (int)EnermyType.Political]   = 11.5f   ;
		GameMoveRec[(int)GameSpeed.GameSpeed2, (int)EnermyType.Teacher]     = 12.5f   ;
		GameMoveRec[(int)GameSpeed.GameSpeed2, (int)EnermyType.Youtuber]    = 13.5f ;
		GameMoveRec[(int)GameSpeed.GameSpeed2, (int)EnermyType.Boss]        = 14.5f   ;

		JumpSpeedRec[(int)GameSpeed.GameSpeed2, (int)EnermyType.Normal]     = 1320f  ;
		JumpSpeedRec[(int)GameSpeed.GameSpeed2, (int)EnermyType.Political]  = 1458f   ;
		JumpSpeedRec[(int)GameSpeed.GameSpeed2, (int)EnermyType.Teacher]    = 1602f   ;
		JumpSpeedRec[(int)GameSpeed.GameSpeed2, (int)EnermyType.Youtuber]   = 1734f ;
		JumpSpeedRec[(int)GameSpeed.GameSpeed2, (int)EnermyType.Boss]       = 1878f   ;

		GravityRec[(int)GameSpeed.GameSpeed2, (int)EnermyType.Normal]       = 5340f   ;
		GravityRec[(int)GameSpeed.GameSpeed2, (int)EnermyType.Political]    = 6468f    ;
		GravityRec[(int)GameSpeed.GameSpeed2, (int)EnermyType.Teacher]      = 7728f    ;	
		GravityRec[(int)GameSpeed.GameSpeed2, (int)EnermyType.Youtuber]     = 9024f ;
		GravityRec[(int)GameSpeed.GameSpeed2, (int)EnermyType.Boss]         = 10512f    ;


		GameMoveRec[(int)GameSpeed.GameSpeed3, (int)EnermyType.Normal]      = 11f  ;
		GameMoveRec[(int)GameSpeed.GameSpeed3, (int)EnermyType.Political]   = 12f   ;
		GameMoveRec[(int)GameSpeed.GameSpeed3, (int)EnermyType.Teacher]     = 13f   ;
		GameMoveRec[(int)GameSpeed.GameSpeed3, (int)EnermyType.Youtuber]    = 14f ;
		GameMoveRec[(int)GameSpeed.GameSpeed3, (int)EnermyType.Boss]        = 15f   ;

		JumpSpeedRec[(int)GameSpeed.GameSpeed3, (int)EnermyType.Normal]     = 1392f  ;
		JumpSpeedRec[(int)GameSpeed.GameSpeed3, (int)EnermyType.Political]  = 1524f   ;
		JumpSpeedRec[(int)GameSpeed.GameSpeed3, (int)EnermyType.Teacher]    = 1662f   ;
		JumpSpeedRec[(int)GameSpeed.GameSpeed3, (int)EnermyType.Youtuber]   = 1806f ;
		JumpSpeedRec[(int)GameSpeed.GameSpeed3, (int)EnermyType.Boss]       = 1950f   ;

		GravityRec[(int)GameSpeed.GameSpeed3, (int)EnermyType.Normal]       = 5904f   ;
		GravityRec[(int)GameSpeed.GameSpeed3, (int)EnermyType.Political]    = 7050f    ;
		GravityRec[(int)GameSpeed.GameSpeed3, (int)EnermyType.Teacher]      = 8322f    ;	
		GravityRec[(int)GameSpeed.GameSpeed3, (int)EnermyType.Youtuber]     = 9738f ;
		GravityRec[(int)GameSpeed.GameSpeed3, (int)EnermyType.Boss]         = 11268f    ;


		GameMoveRec[(int)GameSpeed.GameSpeed4, (int)EnermyType.Normal]      = 11.5f  ;
		GameMoveRec[(int)GameSpeed.GameSpeed4, (int)EnermyType.Political]   = 12.5f   ;
		GameMoveRec[(int)GameSpeed.GameSpeed4, (int)EnermyType.Teacher]     = 13.5f   ;
		GameMoveRec[(int)GameSpeed.GameSpeed4, (int)EnermyType.Youtuber]    = 14.5f ;
		GameMoveRec[(int)GameSpeed.GameSpeed4, (int)EnermyType.Boss]        = 15.5f   ;

		JumpSpeedRec[(int)GameSpeed.GameSpeed4, (int)EnermyType.Normal]     = 1458f  ;
		JumpSpeedRec[(int)GameSpeed.GameSpeed4, (int)EnermyType.Political]  = 1602f   ;
		JumpSpeedRec[(int)GameSpeed.GameSpeed4, (int)EnermyType.Teacher]    = 1734f   ;
		JumpSpeedRec[(int)GameSpeed.GameSpeed4, (int)EnermyType.Youtuber]   = 1878f ;
		JumpSpeedRec[(int)GameSpeed.GameSpeed4, (int)EnermyType.Boss]       = 2022f   ;

		GravityRec[(int)GameSpeed.GameSpeed4, (int)EnermyType.Normal]       = 6468f   ;
		GravityRec[(int)GameSpeed.GameSpeed4, (int)EnermyType.Political]    = 7728f    ;
		GravityRec[(int)GameSpeed.GameSpeed4, (int)EnermyType.Teacher]      = 9024f    ;	
		GravityRec[(int)GameSpeed.GameSpeed4, (int)EnermyType.Youtuber]     = 10512f ;
		GravityRec[(int)GameSpeed.GameSpeed4, (int)EnermyType.Boss]         = 12096f    ;

		oldCheckPoint = 0;
		checkPoint = 0;
        StageAddCandy = 0;
	}

	/// <summary>
	/// Takes the first component of each letter type under obj, inactive ones included, so a
	/// missing letter throws IndexOutOfRangeException; all five are then hidden.
	/// </summary>
	public void InitFever(GameObject obj)
    {
        GameObject FeverObject = obj;

        feverUI = new FeverUI[5];

        // FEVER
        feverUI[0] = FeverObject.GetComponentsInChildren<Fever_F>(true)[0];
        feverUI[1] = FeverObject.GetComponentsInChildren<Fever_E1>(true)[0];
        feverUI[2] = FeverObject.GetComponentsInChildren<Fever_V>(true)[0];
        feverUI[3] = FeverObject.GetComponentsInChildren<Fever_E2>(true)[0];
        feverUI[4] = FeverObject.GetComponentsInChildren<Fever_R>(true)[0];

        InitFeverLetter();
    }

	public void InitFeverLetter()
    {
        // feverUI is null until InitFever runs and again after Release.
        if (feverUI == null)
            return;

        foreach (FeverUI feverObj in feverUI)
            feverObj.ActiveFalse();
    }

    public void FeverEnd()
    {
        InitFeverLetter();
    }

	public float GetObjectValue(BaseObject.Obj_Type objType)
    {
        return objValue[(int)objType];
    }

	/// <summary>
	/// A coin adds its object value. A candy adds its value, value/100 times addGiant and the
	/// UPGRADE_STAR level value, e.g. value 4 and addGiant 50 give 4 + 2 plus the upgrade. Every
	/// type raises its object count.
	/// </summary>
	public void AddScore(BaseObject.Obj_Type objType, float addGiant)
	{
        if (Obj_TypeMethod.IsCoin(objType))
		{
            CurCoinScore += GetObjectValue(objType);

            IncrementMissionCnt(MissionCountType.Coin);
        }
		else if (Obj_TypeMethod.IsCandy(objType))
	    {
            CurCandyScore += GetObjectValue(objType);
            CurCandyScore += ((GetObjectValue(objType) / 100.0f)) * addGiant;
            CurCandyScore += GameData.GetLevelUpInfo(ITEM_ID.UPGRADE_STAR).GetCurrentValue();
            
	    	IncrementMissionCnt(MissionCountType.Score);
	    }
        IncrementObjCnt(objType);
    }

    /// <summary>
    /// Coins always use the gold coin value (3), e.g. add 1, scale 2, rankScale 0.5 give (3+1)*2 +
    /// 3*0.5 = 9.5. Candy only raises the mission count, and no object count is raised.
    /// </summary>
    public void AddUpgradeScore(BaseObject.Obj_Type objType, float add, float scale,float rankScale,float addGiant)
    {
        if (Obj_TypeMethod.IsCoin(objType))
        {

            float curObjValue = GetObjectValue(BaseObject.Obj_Type.OT_GoldCoin);
            CurCoinScore += ((curObjValue + add) * scale) + (curObjValue * rankScale);

            IncrementMissionCnt(MissionCountType.Coin);
        }
        else if (Obj_TypeMethod.IsCandy(objType))
        {      
            IncrementMissionCnt(MissionCountType.Score);
        }
    }

	public void IncrementMissionCnt(MissionCountType countType)
    {
		missionCounter.Increment(countType);
    }

    public void IncrementMissionCnt(MissionCountType countType, ITEM_ID_CHAR charType)
    {
        missionCounter.Increment(countType, charType);
    }

    public void AddMissionCnt(MissionCountType countType, float val)
    {
        missionCounter.Add(countType, ITEM_ID_Method.GetCharType(UserAccount.SelectedGameCharID), val);
    }

    public void AddMissionCnt(MissionCountType countType, ITEM_ID_CHAR charType, float val)
    {
        missionCounter.Add(countType, charType, val);
    }

    /// <summary>
    /// Object and item counts from these one-argument overloads land in the ALL column, not the
    /// selected character's.
    /// </summary>
    public void IncrementObjCnt(BaseObject.Obj_Type objType)
    {
        missionCounter.Increment(objType, ITEM_ID_CHAR.ALL);
    }

    public void IncrementObjCnt(BaseObject.Obj_Type objType, ITEM_ID_CHAR charType)
    {
        missionCounter.Increment(objType, charType);
    }

    public void IncrementItemCnt(ITEM_ID id)
    {
        missionCounter.Increment(id, ITEM_ID_CHAR.ALL);
    }

    public void IncrementItemCnt(ITEM_ID id, ITEM_ID_CHAR charType)
    {
        missionCounter.Increment(id, charType);
    }

	/// <summary>
	/// Time only grows while stamina lasts, and overshoot is taken back. E.g. with stamina 0.5 and
	/// a step of 1, time grows by 1, then by -0.5, and stamina ends at 0.
	/// </summary>
	public void Update(float time)
	{
		if (stamina > 0)
		{
			this.time += time;
			stamina -= time;
		}
	
		if (stamina < 0)
		{
			this.time += stamina;
			stamina = 0;
		}
	}

	/// <summary>
	/// Positive amounts are only broadcast as OnTimeBonus. Zero or negative amounts lower stamina
	/// and call HpDown, which needs player to be set.
	/// </summary>
	public static void AddTime(float time)
	{
		if (time > 0)
		{
			Messenger<float>.Broadcast("OnTimeBonus", time);
		}
		else
		{
			GetInstance().Stamina += time;
			GetInstance().player.HpDown();
		}
	}

	float oldCheckPoint;
	float checkPoint;
    public float Lv;

    public bool Game_Pause;
    public float Mini_Hit_Sound_Delay;
    public float Mini_Draw_Sound_Delay;
    public bool OneHit;
    public float StageAddCandy;

	/// <summary>
	/// Moves the current target by point but keeps the old one, so the arrival ratio stretches over
	/// the longer span.
	/// </summary>
	public void SetCheckPointFever(float point)
	{
		checkPoint += point;
	}

	/// <summary>
	/// The previous target becomes the start of the span that GetCheckPointArrivalRatio measures.
	/// </summary>
	public void SetCheckPoint(float point)
	{
		oldCheckPoint = checkPoint;
		checkPoint = point;
	}

	public float GetCheckPointArrivalRatio(float current)
	{
		// Gives 0 to 1, clamped, e.g. from 100 to 300 with current 250 it returns 0.75; equal
		// points give 0.
		return Mathf.InverseLerp(oldCheckPoint, checkPoint, current);
	}

	public MissionCounter GetMissionCounter()
	{
		return missionCounter;
	}

	public void ResetMissionCounter()
	{
		missionCounter = new MissionCounter();
	}

	/// <summary>
	/// Drops the scene references; calls that use player, such as SetBonusRatio or a negative
	/// AddTime, fail until it is set again.
	/// </summary>
	public void Release()
	{
        pet = null;
		player = null;
		FeverObjet = null;
        feverUI = null;
		Result = null;
		effect_Miniscore = null;
		objectPool = null;
	}

	public float GetStageAddCandy()
	{
		return StageAddCandy * 5f;
	}

	public ObjectPool objectPool;
	public float HitScore = 0.0f;

	public bool Tutorial_Skip = false;

	public Effect_MiniScore effect_Miniscore;

    #region 게임 속도 단계
	/// <summary>
	/// Six steps plus a count, while the Rec tables have rows only for the first four.
	/// </summary>
	public enum GameSpeed
	{
		GameSpeed1,
		GameSpeed2,
		GameSpeed3,
		GameSpeed4,		
		GameSpeed5,		
        GameSpeed6,		
        GameSpeedTotal
	}
    #endregion
    public GameSpeed gamespeed;

	public int FeverActionCnt;
	public int TreasureBoxCnt;

	public GameDefine.GameSound gameBGM;
	public GameDefine.GameSound gameBGM2x;


	#region 랜덤 아이템 관련
	public enum RandomItem
	{
		RI_NULL,			// 미리 배치된 아이템
		RI_GoldDouble,		// 획득 골드 5배
		RI_ExpDouble,       // 획득 경험치 3배
        RI_Candy_Point_Up,  //점수 증가
        RI_Defence_Up,      //적 방해 방어
        RI_LastSpurt,		// 라스트 스퍼트
		RI_Magnet,			// 자석
        RI_Total
	}
    #endregion

    public float Booster_Ho_Plus = 20;

	

	/// <summary>
	/// ExpResult checks this for RI_ExpDouble and GoldResult checks it for RI_GoldDouble.
	/// </summary>
	public RandomItem randomItem;

	public float ShowMapIndex;

	#region 이벤트 관련 변수들

	public float UnbeatableStopTime = 2;
	public float EvasionStopTime = 2;	

	#endregion

	public float AI_StartTime = 4.5f;
	public int LuckPoint = 90;
	public int fallSpeedMax = -2250;
	public int QuestFirstTime = 5;
	public int QuestCombo = 10;
	public int V = 1;
}
