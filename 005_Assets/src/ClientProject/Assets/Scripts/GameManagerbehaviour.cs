/*
 * Runs one play session on top of BaseGameManager: it preloads reusable objects into per-type
 * recycle lists, resets run state and boosters in ReStart, and each frame advances distance,
 * stamina, music and fever transitions in Update. Two pairs of transporters, the normal
 * ObjectsMove pair and the FeverObjMove pair, are swapped when the state passes through
 * GS_FEVERINIT and GS_FEVEREND, and tiles are reloaded into whichever pair becomes active. Objects
 * come from the OnGameObject overloads, which all end in one method that takes from the recycle
 * list or instantiates. Effects come from a separate pool through OnGameEffect. InitEnd must run
 * before ReStart, because it fills the transporter arrays, and Game_Start sets UpdateCk so that
 * Update starts doing work.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using LitJson;
using common;
using common.util;
using UnityEngine;
using RalraVex;


public class GameManagerbehaviour : BaseGameManager
{
	private GameObject childobject;
	private BaseObject baseObject;


	/// <summary>
	/// Cleared in ReStart; nothing else in this class reads or writes it.
	/// </summary>
	public bool FeverMap;      //피버모드를 항상킴.


	/// <summary>
	/// Holds Time.smoothDeltaTime for the current frame, so stamina drain and GameMove_DelaTime use
	/// the same step within one Update.
	/// </summary>
	private float Time_deltaTime;
	private GameObject Effect_bg_dot;

	/// <summary>
	/// Holds the BaseObject of the object most recently handed out by GetGameObject or
	/// OnGameObject. Each call overwrites it.
	/// </summary>
	private BaseObject YObj;
	/// <summary>
	/// Holds the last spawned OT_Candy. OnGameObject casts to Candy only for that type.
	/// </summary>
	private Candy candy;
	private Jewel jewel;
	private AniObstacle aniObstacle;

	private UiGamePanelController uiGamePanelController;
	public AI_Runner ai_Runner;

	public GameObject GameObjectCollect;
	/// <summary>
	/// Remembers whether the faster BGM is playing, so the music switches once per crossing of the
	/// 10 stamina threshold and not on every frame.
	/// </summary>
	private bool HurryUp;

	private GameObject t_Parent;
	private float t_X;
	private float t_Width;

    public float updateInterval = 0.5f;    // fps 표시 에 대한 주기.
	
	/// <summary>
	/// Declared with new to hide the base class logger, so log calls in this class are tagged with
	/// GameManagerbehaviour.
	/// </summary>
	public static new common.log.Logger log = common.log.LogManager.GetLogger(typeof(GameManagerbehaviour));

	protected override void OnEnable() {
		// Registers this instance with the singleton helper while enabled; OnDisable removes it,
		// so lookups only find an enabled manager.
		Singleton<GameManagerbehaviour>.OnEnable(this);
	}

	protected override void OnDisable() {
		Singleton<GameManagerbehaviour>.OnDisable(this);
	}

	/// <summary>
	/// Creates cnt instances of one object type up front and parks them in the recycle list, so
	/// GetGameObject can reuse them instead of instantiating during play. The vector named Scale is
	/// passed in the argument slot where GetGameObject passes a position, so each copy starts at
	/// (10000, 10000, 0). If the resource lookup returns null, only the type is logged before
	/// Instantiate is called.
	/// </summary>
	private void _BehindLoad(int Type, int cnt)
	{
		Vector3 Scale = new Vector3();
		for (int i = 0; i <cnt ; i++) {

			Scale.x = 10000;
			Scale.y = 10000;

			GameObject YObj;
			GameObject Obj = commonResource.GetGameObj(Type);

			if (Obj == null)
				Debug.Log((BaseObject.Obj_Type)Type);

			YObj = GameObjectExtMethod.Instantiate<GameObject>(Obj, Scale, Quaternion.identity);
			YObj.name = Obj.name;
			// Init is called once here at creation. Reused objects are later reset through ReStart
			// in OnGameObject.
			YObj.GetComponent<BaseObject>().Init();
			// RecycleAdd also reparents the copy under GameObjectCollect.
			RecycleAdd(Type, YObj);
		}
	}

	/// <summary>
	/// Fixed pool sizes per type. A type listed twice gets both counts: OT_Floor1 ends with 3 + 3 =
	/// 6 preloaded copies, and OT_Floor2 with 8 + 3 = 11.
	/// </summary>
	public void BehindLoad()
	{
		_BehindLoad((int)BaseObject.Obj_Type.OT_GoldCoin,30);
		_BehindLoad((int)BaseObject.Obj_Type.OT_SilverCoin,30);
		_BehindLoad((int)BaseObject.Obj_Type.OT_BronzeCoin,60);
		_BehindLoad((int)BaseObject.Obj_Type.OT_WingItem, 1);
		_BehindLoad((int)BaseObject.Obj_Type.OT_SetBonusTime, 2);
		_BehindLoad((int)BaseObject.Obj_Type.OT_Pizza, 10);
		_BehindLoad((int)BaseObject.Obj_Type.OT_DownBigObstacle, 8);
		_BehindLoad((int)BaseObject.Obj_Type.OT_DownSmallObstacle, 6);
		_BehindLoad((int)BaseObject.Obj_Type.OT_Floor_Down, 23);
		_BehindLoad((int)BaseObject.Obj_Type.OT_Floor1, 3);
		_BehindLoad((int)BaseObject.Obj_Type.OT_Floor1_D, 4);
		_BehindLoad((int)BaseObject.Obj_Type.OT_Floor2, 8);
		_BehindLoad((int)BaseObject.Obj_Type.OT_Floor2_D, 3);
		_BehindLoad((int)BaseObject.Obj_Type.OT_Hodle, 10);
		_BehindLoad((int)BaseObject.Obj_Type.OT_SkyObstacle,16);
		_BehindLoad((int)BaseObject.Obj_Type.OT_Floor1, 3);
		_BehindLoad((int)BaseObject.Obj_Type.OT_Floor1_D, 3);
		_BehindLoad((int)BaseObject.Obj_Type.OT_Floor2, 3);
		_BehindLoad((int)BaseObject.Obj_Type.OT_Floor2_D, 2);
		_BehindLoad((int)BaseObject.Obj_Type.OT_BigCandy, 9);
		_BehindLoad((int)BaseObject.Obj_Type.OT_SmallCandy, 9);
		_BehindLoad((int)BaseObject.Obj_Type.OT_Candy,23);
		_BehindLoad((int)BaseObject.Obj_Type.OT_RandomBonus, 10);
		_BehindLoad((int)BaseObject.Obj_Type.OT_ETCCandy, 5);
		_BehindLoad((int)BaseObject.Obj_Type.OT_Effect_EatCandy_Bronze, 12);
		_BehindLoad((int)BaseObject.Obj_Type.OT_Effect_EatCandy_Silver, 10);
		_BehindLoad((int)BaseObject.Obj_Type.OT_Star, 10);
		_BehindLoad((int)BaseObject.Obj_Type.OT_Bomb, 10);
		_BehindLoad((int)BaseObject.Obj_Type.OT_Magnet, 10);
		_BehindLoad((int)BaseObject.Obj_Type.OT_SpCandy1, 10);
		_BehindLoad((int)BaseObject.Obj_Type.OT_SpCandy2, 10);
		_BehindLoad((int)BaseObject.Obj_Type.OT_HighCoin, 16);
		_BehindLoad((int)BaseObject.Obj_Type.OT_Fever, 1);
		_BehindLoad((int)BaseObject.Obj_Type.OT_Effect_ChangWhite, 10);
		_BehindLoad((int)BaseObject.Obj_Type.OT_FeverCandy, 170);
		_BehindLoad((int)BaseObject.Obj_Type.OT_RedJewel, 20);
		_BehindLoad((int)BaseObject.Obj_Type.OT_SpCoin, 4);
		_BehindLoad((int)BaseObject.Obj_Type.OT_MiniCandy, 5);
		_BehindLoad((int)BaseObject.Obj_Type.OT_Effect_BossFever_Pang, 20);
		_BehindLoad((int)BaseObject.Obj_Type.OT_Effect_BossFever_Pang2, 13);
		_BehindLoad((int)BaseObject.Obj_Type.OT_Warp_Effect, 2);
		_BehindLoad((int)BaseObject.Obj_Type.OT_Effect_BossAttack, 2);
		_BehindLoad((int)BaseObject.Obj_Type.OT_Fire_Effect, 2);
		_BehindLoad((int)BaseObject.Obj_Type.OT_Effect_FeverFlame, 15);
		_BehindLoad((int)BaseObject.Obj_Type.OT_Effect_FeverFlameW, 15);
		_BehindLoad((int)BaseObject.Obj_Type.OT_Frog, 1);
		_BehindLoad((int)BaseObject.Obj_Type.OT_Tutorial_Warp_Effect, 1);
		_BehindLoad((int)BaseObject.Obj_Type.OT_User_Text, 1);
		_BehindLoad((int)BaseObject.Obj_Type.OT_Effect_MyCandy, 5);
		_BehindLoad((int)BaseObject.Obj_Type.OT_Effect_StarEat, 16);
		_BehindLoad((int)BaseObject.Obj_Type.OT_Effect_CloudDown, 6);
		_BehindLoad((int)BaseObject.Obj_Type.OT_DownBigCandy, 10);
		_BehindLoad((int)BaseObject.Obj_Type.OT_Effect_StarCoin, 10);
		_BehindLoad((int)BaseObject.Obj_Type.OT_MoreCandy, 3);
		_BehindLoad((int)BaseObject.Obj_Type.OT_GiantCandy, 2);
		_BehindLoad((int)BaseObject.Obj_Type.OT_BigSpecCandy2, 4);
		_BehindLoad((int)BaseObject.Obj_Type.OT_Effect_Eat, 2);
		_BehindLoad((int)BaseObject.Obj_Type.OT_Effect_LastEat, 1);
	}

    protected override void InitBegin()
	{
        // Caches the race manager; FeverInit, the fever branch of Update and the pet targeting
        // methods all use it.
        raceManager = RaceManager.Instance;
	}

    protected override void InitEnd()
    {
        // Each transporter kind is a pair found by child name. Index 0 is set up as the first
        // segment and index 1 as the one after it (see the Init(true)/Init(false) calls in
        // ReStart).
        objectsMove[0] = t.FindChild("ObjectsMove1").gameObject.GetComponent<ObjectsMove>();
        objectsMove[1] = t.FindChild("ObjectsMove2").gameObject.GetComponent<ObjectsMove>();

        FeverobjMove[0] = t.FindChild("FeverObjMove1").gameObject.GetComponent<FeverObjMove>();
        FeverobjMove[1] = t.FindChild("FeverObjMove2").gameObject.GetComponent<FeverObjMove>();

        FrontBackgroud[0] = t.FindChild("FrontBackgroud1").gameObject.GetComponent<FrontBackground>();
        FrontBackgroud[1] = t.FindChild("FrontBackgroud2").gameObject.GetComponent<FrontBackground>();

        ChaseModeManager.GetInstance().Init();
        // Preloading runs after ChaseModeManager init and before the UI controllers are fetched,
        // so the recycle lists are filled before any later spawn.
        BehindLoad();
		uiGamePanelController = UiGamePanelController.Instance;
		uiGamePanelController.Init();

		inGameUiController = InGameUiController.Instance;

		// Effect_bg_dot comes from the effect pool, which is separate from the recycle lists
		// filled just above.
		Effect_bg_dot = OnGameEffect((int)BaseObject.Obj_Type.OT_Dot1);

        // Single mode is what BgStage checks to cycle Map_Single1..Map_Single4 instead of the
        // party maps.
        gameInfo.gameMode = GameInfo.GameMode.GM_Single;
	}

	/// <summary>
	/// Resets every per-run value and rebuilds the level from the start. It needs the transporter
	/// arrays filled by InitEnd.
	/// </summary>
	public override void ReStart()
	{
		// Stops coroutines from the previous run, such as InitDraw, DoBonusTime or MoveTime, so
		// they cannot change the new run's state.
		StopAllCoroutines();

		gameInfo.GameDistance = 0;

		Time.timeScale = 1;

		gameInfo.FeverActionCnt = 0;
		FeverMap = false;
		gameInfo.StartDashMagnetTime = 0;

		gameInfo.TreasureBoxCnt 	=	 0;
		Effect_CoinGet.EffectCoinCnt   = 0;
		gameInfo.Game_Pause 	= false;
		gameInfo.Lv = UserAccount.Level;

		gameInfo.InitFeverLetter();

		gameInfo.randomItem = GameInfo.RandomItem.RI_NULL;

		// Booster checks run in order and each overwrites randomItem, so when several boosters are
		// used the last match wins: BOOSTER_DOUBLE_COIN takes priority over all the others, and
		// BOOSTER_MAGNET has the lowest priority.
		if ( UserAccount.IsItemUsed(ITEM_ID.BOOSTER_MAGNET) )
		{
			gameInfo.randomItem = GameInfo.RandomItem.RI_Magnet;
		}

		if ( UserAccount.IsItemUsed(ITEM_ID.BOOSTER_LAST_SPURT) )
		{
			gameInfo.randomItem = GameInfo.RandomItem.RI_LastSpurt;
		}

		if ( UserAccount.IsItemUsed(ITEM_ID.BOOSTER_CANDY_POINT_UP) )
		{
			gameInfo.randomItem = GameInfo.RandomItem.RI_Candy_Point_Up;
		}

		if ( UserAccount.IsItemUsed(ITEM_ID.BOOSTER_DEFENCE_UP) )
		{
			gameInfo.randomItem = GameInfo.RandomItem.RI_Defence_Up;
		}

		if ( UserAccount.IsItemUsed(ITEM_ID.BOOSTER_DOUBLE_EXP) )
		{
			gameInfo.randomItem = GameInfo.RandomItem.RI_ExpDouble;
		}

		if ( UserAccount.IsItemUsed(ITEM_ID.BOOSTER_DOUBLE_COIN) )
		{
			gameInfo.randomItem = GameInfo.RandomItem.RI_GoldDouble;
		}
		
		// Start dash sets its own game state and adds StartDashBoostTime to StartDashMagnetTime,
		// which was zeroed above. Both branches restore MapMode from TempMapMode.
		if ( UserAccount.IsItemUsed(ITEM_ID.BOOSTER_START_DASH) )
		{
			gameInfo.GameState = GameInfo.GS_State.GS_StartDashBoost;
			gameInfo.MapMode = gameInfo.TempMapMode;
			
			gameInfo.StartDashMagnetTime 	+=	GameInfo.StartDashBoostTime;			
		}
		else
		{
			gameInfo.GameState = GameInfo.GS_State.GS_NORMAL;
			gameInfo.MapMode = gameInfo.TempMapMode;
		}			

		backgroud.ChangAction();

		gameInfo.CharBonusScore = 0;
		gameInfo.HitBonusScore = 0;
		gameInfo.CurCoinScore = 0;
		gameInfo.CurCandyScore = 0;
		gameInfo.BonusTimeScore = 0;

		gameInfo.Mini_Draw_Sound_Delay = 0;
		gameInfo.Mini_Hit_Sound_Delay = 0;

		// Init(true) on the first transporter and Init(false) on the second. RecycleList then
		// returns whatever each still holds before new objects are placed.
		objectsMove[0].Init(true);
		objectsMove[1].Init(false);
		
		objectsMove[0].RecycleList();
		objectsMove[1].RecycleList();
		
		FeverobjMove[0].Init(true);
		FeverobjMove[1].Init(false);
		
		FeverobjMove[0].RecycleList();
		FeverobjMove[1].RecycleList();

		// Speed, jump and gravity tables are chosen from the character's speed ability before the
		// player restarts and before Update reads GameMove.
		InitPhysical();

		pet.ReStart();
		player.ReStart();

		// The current/next pointers are set to the normal pair here, and the same assignment is
		// repeated at GS_FEVEREND. The checkpoint below is read from nextTransporter, so these
		// assignments must come first.
		DistanceCreateObject(objectsMove[0].gameObject, TileLoader.LOAD_POSITION);
		DistanceCreateObject(objectsMove[1].gameObject, TileLoader.LOAD_POSITION);
	
		currentTransporter = objectsMove[0];
		nextTransporter = objectsMove[1];
		InitMapPosition(objectsMove[0], objectsMove[1]);
		
		tileLoader.LoadTileInstance(objectsMove[0].transform, 0f, gameInfo.MapDistance);
		tileLoader.LoadTileInstance(objectsMove[1].transform, 0f, gameInfo.MapDistance);

		gameInfo.SetCheckPoint(tileLoader.GetCheckPointDistance(nextTransporter));

		if ( gameInfo.GameDistance > 0 )
		{
			InGameUiController.Instance.distanceMarker.EndMarker();
		}
		
        // Starting stamina is a sum, for example Booster_Ho_Plus 0 + HP 60 + start-time ability 5
        // = 65. The same value fills both the cap and the current amount.
        gameInfo.TotalStamina = gameInfo.Booster_Ho_Plus + UserAccount.HP + player.GetCharAbilityList(ABILITYTYPE.AT_STARTTTIME_ADDTIME);
		gameInfo.Stamina = gameInfo.TotalStamina;

		StartCoroutine(InitDraw());
		GameSoundBehaviour.Instance.PlaySound(GameDefine.GameSound.game_start_emb);

		// Clears every sound cooldown slot. Update lowers each slot by deltaTime every frame, so
		// slots go below zero while no sound refreshes them.
		for (int i = 0; i < gameInfo.SoundPalyCheck.Length; i++)
		{
			gameInfo.SoundPalyCheck[i] = 0;
		}
	}

	/// <summary>
	/// Starts the fever sequence. It only switches the state to GS_FEVERINIT and stashes the map.
	/// The transporter swap happens on the next Update, in its GS_FEVERINIT case.
	/// </summary>
	public override void FeverInit()
	{
        // if fever mode, don't run fever init logic
        if (gameInfo.GameState == GameInfo.GS_State.GS_FEVER || gameInfo.GameState == GameInfo.GS_State.GS_FEVERINIT)
        {
		    // Re-entry guard: picking up a fever item while already in fever, or while fever is
		    // being set up, does nothing, so TempMapMode is not overwritten with the fever map.
		    return;
        }

		//피버아이템 먹으면 정지 풀림.
		gameInfo.player.RevivalEndStop();
			
		gameInfo.pet.StopSallyRevive();

		gameInfo.player.SalvagedPet = false;
		
        // enable fever animation sprites
		for ( int i = 0; i < 5; i ++ )
		{
			// Assumes feverUI has at least five entries. Index 5 or more would throw.
			gameInfo.feverUI[i].SetActive(true);
		}

		gameInfo.MiniGameCnt = 0;

		gameInfo.player.FeverInit();
		ai_Runner =	raceManager.OnTargetFever();

		gameInfo.GameState = GameInfo.GS_State.GS_FEVERINIT;

		//원래 맵 전환 임시 보관
		gameInfo.TempMapMode = gameInfo.MapMode;		

		gameInfo.MapMode = VariousData.Map_Mode.Map_Fever;

		// Counts fevers started in this run; ReStart sets it back to 0.
		gameInfo.FeverActionCnt++;
		raceManager.FeverInit();
		
		fandInOut.FandeInOutStar(1f);
	}
 
	/// <summary>
	/// Allows Update to run (UpdateCk) and starts the pet, the player and both normal transporters.
	/// Call it after ReStart has built the level.
	/// </summary>
	public void Game_Start()
	{
		UpdateCk = true;

		pet.Game_Start();
		player.Game_Start();
		
		objectsMove[0].Game_Start();
		objectsMove[1].Game_Start();
	}

	/// <summary>
	/// Draws every effect once when the run starts. Effects for abilities the character has are
	/// fetched at once, then ids from OT_Cliff_Revival up to and including OT_Dot3 are fetched one
	/// every 0.06 seconds. Each is flagged with OnInitDrawCk and placed at (-2000, 100, 400). The
	/// walk relies on those enum values being contiguous.
	/// </summary>
	private IEnumerator InitDraw()
	{
		int i = (int)BaseObject.Obj_Type.OT_Cliff_Revival;

		//아이템 일단 다 그린다. 다른 데이터가 없으니..
		//자석효과.
		if ( player.GetCharAbilityList(ABILITYTYPE.AT_OBSTACLE_SUBTIME) > 0 )
		{
			GameObject Effect = OnGameEffect( (int) BaseObject.Obj_Type.OT_Effect_NoObs);
			Effect.GetComponent<BaseEffect>().OnInitDrawCk();
			Effect.transform.position = new Vector3(-2000, 100, 400);
		}

		//레이져 이펙트
		if ( player.GetCharAbilityList(ABILITYTYPE.AT_LASER) > 0 )
		{
			GameObject Effect = OnGameEffect( (int) BaseObject.Obj_Type.OT_Effect_Laser);
			Effect.GetComponent<BaseEffect>().OnInitDrawCk();
			Effect.transform.position = new Vector3(-2000, 100, 400);
			
			Effect = OnGameEffect( (int) BaseObject.Obj_Type.OT_Effect_Laser2);
			Effect.GetComponent<BaseEffect>().OnInitDrawCk();
			Effect.transform.position = new Vector3(-2000, 100, 400);
		}

		//별전가리 이팩트
		if ( player.GetCharAbilityList(ABILITYTYPE.AT_STARFULL_AUTOFLY) > 0 )
		{
			GameObject Effect = OnGameEffect( (int) BaseObject.Obj_Type.OT_Effect_Wing90);
			Effect.GetComponent<BaseEffect>().OnInitDrawCk();
			Effect.transform.position = new Vector3(-2000, 100, 400);
			
			Effect = OnGameEffect( (int) BaseObject.Obj_Type.OT_Effect_Wing91);
			Effect.GetComponent<BaseEffect>().OnInitDrawCk();
			Effect.transform.position = new Vector3(-2000, 100, 400);
		}

		//레벨 팀이펙트
		if ( player.GetCharAbilityList(ABILITYTYPE.AT_ATTACKUP) > 0)
		{
			GameObject Effect = OnGameEffect( (int) BaseObject.Obj_Type.OT_AttackUp);
			Effect.GetComponent<BaseEffect>().OnInitDrawCk();
			Effect.transform.position = new Vector3(-2000, 100, 400);
		}

		//지메스보동.
		if ( player.GetCharAbilityList(ABILITYTYPE.AT_JAMES_HERO) > 0)
		{
			GameObject Effect = OnGameEffect( (int) BaseObject.Obj_Type.OT_Effect_Hero);
			Effect.GetComponent<BaseEffect>().OnInitDrawCk();
			Effect.transform.position = new Vector3(-2000, 100, 400);

			Effect = OnGameEffect( (int) BaseObject.Obj_Type.OT_Effect_Hero2);
			Effect.GetComponent<BaseEffect>().OnInitDrawCk();
			Effect.transform.position = new Vector3(-2000, 100, 400);

			Effect = OnGameEffect( (int) BaseObject.Obj_Type.OT_Effect_Hero3);
			Effect.GetComponent<BaseEffect>().OnInitDrawCk();
			Effect.transform.position = new Vector3(-2000, 100, 400);

			Effect = OnGameEffect( (int) BaseObject.Obj_Type.OT_Effect_Hero4);
			Effect.GetComponent<BaseEffect>().OnInitDrawCk();
			Effect.transform.position = new Vector3(-2000, 100, 400);
		}

		//시간 아이템
		if ( player.GetCharAbilityList(ABILITYTYPE.AT_TIEMFLAG_ADDTIME) > 0)
		{
			GameObject Effect = OnGameEffect( (int) BaseObject.Obj_Type.OT_Effect_TimeItem);
			Effect.GetComponent<BaseEffect>().OnInitDrawCk();
			Effect.transform.position = new Vector3(-2000, 100, 400);
		}

		while(true)
		{
			yield return new WaitForSeconds(.06f);

			if( i > (int) BaseObject.Obj_Type.OT_Dot3)
			{
				yield break;
			}

			// OT_Effect_Shield and OT_Effect_Revival are skipped. OnGameEffect would parent a
			// shield to the player's Root bone, and that placement would not apply to the fixed
			// position used here.
			if ( i == (int) BaseObject.Obj_Type.OT_Effect_Shield )
			{
				i++;
				continue;
			}

			if ( i == (int) BaseObject.Obj_Type.OT_Effect_Revival )
			{
				i++;
				continue;
			}

			GameObject Effect_ = OnGameEffect( i);
 			Effect_.GetComponent<BaseEffect>().OnInitDrawCk();
			Effect_.transform.position = new Vector3(-2000, 100, 400);
			i++;
			
		}
	}

	/// <summary>
	/// Cycles the background map every GameInfo.BgStage seconds of non-fever play. The countdown
	/// pauses during all three fever states, so time spent in fever does not count. On expiry
	/// MapMode steps forward and wraps: Single4 goes back to Single1, and Party_Night goes back to
	/// Party.
	/// </summary>
	private IEnumerator BgStage(float time)
	{
		while(true)
		{
			switch(gameInfo.GameState)
			{
			case GameInfo.GS_State.GS_FEVERINIT:
			case GameInfo.GS_State.GS_FEVER:
			case GameInfo.GS_State.GS_FEVEREND:

				break;

			default:
				time -= Time.deltaTime;
				break;
			}

			if ( time < 0 )
			{
				time = GameInfo.BgStage;
				if ( gameInfo.gameMode == GameInfo.GameMode.GM_Single )
				{
					gameInfo.MapMode += 1;
					if ( gameInfo.MapMode > VariousData.Map_Mode.Map_Single4)
					{
						gameInfo.MapMode = VariousData.Map_Mode.Map_Single1;
					}
					
					// TempMapMode is kept equal to the new map, so a fever that starts later
					// returns to this stage and not to an older one.
					gameInfo.TempMapMode = gameInfo.MapMode;
				}
				else
				{
					gameInfo.MapMode += 1;
					if ( gameInfo.MapMode > VariousData.Map_Mode.Map_Party_Night )
					{
						gameInfo.MapMode = VariousData.Map_Mode.Map_Party;
					}
					
					gameInfo.TempMapMode = gameInfo.MapMode;
				}

			}

			yield return null;
		}
	}

	/// <summary>
	/// Waits for the given number of seconds, then sets UpdateCk so Update resumes. With time 0.5
	/// and 60 fps frames, that is about 31 frames before it fires.
	/// </summary>
	public IEnumerator MoveTime( float time)
	{
		while(true)
		{
			time -= Time.deltaTime;
			
			if ( time < 0 )
			{
				UpdateCk = true;
				yield break;
			}
			
			yield return null;
		}
	}

	/// <summary>
	/// Per-frame step, skipped until UpdateCk is set. In order it runs sound cooldowns, tile
	/// loading, target caching, stamina drain, death and hurry-up checks, distance growth, and then
	/// state transitions. The transitions run last, so a state change made this frame first affects
	/// movement on the next frame.
	/// </summary>
	public void Update()
	{
		if ( !UpdateCk )
		{
			return;
		}

		if ( gameInfo.Mini_Draw_Sound_Delay > 0 )
		{
			gameInfo.Mini_Draw_Sound_Delay -= Time.deltaTime;

			
		}

		if ( gameInfo.Mini_Hit_Sound_Delay > 0 )
		{
			gameInfo.Mini_Hit_Sound_Delay -= Time.deltaTime;
		}

		for (int i = 0; i < gameInfo.SoundPalyCheck.Length; i++)
		{
			gameInfo.SoundPalyCheck[i] -= Time.deltaTime;
		}
		
		LoadTile();

		Time_deltaTime = Time.smoothDeltaTime; 

		// The furthest star, coin and obstacle are only refreshed in GS_NORMAL. GetPetTargetObj
		// reads and clears these, so outside normal play they keep their last values until
		// cleared.
		if ( gameInfo.GameState == GameInfo.GS_State.GS_NORMAL )
		{
			FurthermostStar = tileLoader.FurthermostStar;
			FurthermostCoin = tileLoader.FurthermostCoin;
			FurthermostObstacle = tileLoader.FurthermostObstacle;
		}
		
		switch(gameInfo.GameState)
		{
		case GameInfo.GS_State.GS_StartDashItem:
		case GameInfo.GS_State.GS_RunFast :
		case GameInfo.GS_State.GS_NORMAL:
			
			// While the player is in a revival stop, stamina does not drain.
			if(gameInfo.player.RevivalStopTime)
				break;
			
			if ( gameInfo.player.State_vaule != BaseObject.Obj_State.OS_SALVAGEDPET)
			{
				if ( gameInfo.randomItem == GameInfo.RandomItem.RI_Defence_Up )
				{
					// Defence Up scales the drain by 0.8. For example, smoothDeltaTime 0.02 and
					// staminaReduceScale 1 give 0.016 instead of 0.02.
					gameInfo.Update(Time_deltaTime * GameInfo.staminaReduceScale * 0.8f);
				}
				else
				{
					gameInfo.Update(Time_deltaTime * GameInfo.staminaReduceScale);
				}
			}
			break;
		}

		// Running out of stamina only kills the player in GS_NORMAL. Boost and fever states carry
		// on until they return to normal. Death is also held back after a finished last spurt or
		// while a pet rescue is active.
		if ( gameInfo.Stamina <= 0 &&
				gameInfo.GameState == GameInfo.GS_State.GS_NORMAL)
		{	
			gameInfo.player.OnLaserEnd();

			if ( gameInfo.player.LastSpurtEnd == false &&
					gameInfo.player.SalvagedPet == false)
			{
				gameInfo.player.OnDie(false);
				gameInfo.IncrementMissionCnt(MissionCountType.TimeOver);
			}
		}

		// The two branches form a switch keyed on the 10 stamina threshold. Dropping to 10 or
		// below plays gameBGM2x once, unless the player is dead. Rising above 10 restores gameBGM
		// and resets the player's type2 and bone animation.
		if ( gameInfo.Stamina <= 10f &&
			HurryUp == false )
		{
			HurryUp = true;

			if ( gameInfo.player.dead == false )
			{
				GameSoundBehaviour.Instance.PlayBGM(gameInfo.gameBGM2x);
			}
			
		}
		else if ( HurryUp == true &&
		          gameInfo.Stamina > 10f )
		{
			HurryUp = false;

			GameSoundBehaviour.Instance.PlayBGM(gameInfo.gameBGM);
			gameInfo.player.type2 = global::Player.Obj_Type2.OT2_NORMAL;
			gameInfo.player.boneAnimation();
		}
		
		// GameMove values are per frame at 60 fps, so multiplying by deltaTime * 60 makes the step
		// independent of frame rate. For example, GameMove 5 with a 0.02 s frame gives 5 * 0.02 *
		// 60 = 6.
		gameInfo.GameMove_DelaTime = gameInfo.GameMove[(int)gameInfo.gamespeed] * Time_deltaTime * 60f;

		inGameUiController.RefreshCurrencyLabel ((int)gameInfo.CurCandyScoreCache, (int)gameInfo.CurCoinScoreCache);
				
		// Distance grows at a fixed rate in each boost state and at the current speed tier
		// otherwise. The fever states add no distance, and GS_GAMEOVER clears UpdateCk so later
		// frames return early.
		switch( gameInfo.GameState )
		{
			case GameInfo.GS_State.GS_FEVERINIT:
			case GameInfo.GS_State.GS_FEVER:
			case GameInfo.GS_State.GS_FEVEREND:
				break;

			case GameInfo.GS_State.GS_GAMEOVER:
                UpdateCk    = false;
				break;

			case GameInfo.GS_State.GS_StartDashItem:
				gameInfo.GameDistance += Time.smoothDeltaTime * GameInfo.StartDashItemMove * 60f;
				break;

		case GameInfo.GS_State.GS_StartDashBoost:
			gameInfo.GameDistance += Time.smoothDeltaTime * GameInfo.StartDashBoostMove * 60f;
			break;
			
			case GameInfo.GS_State.GS_LastSpurt:
				gameInfo.GameDistance += Time.smoothDeltaTime * GameInfo.LastSpurtBoostMove * 60f;
				break;
			
			case GameInfo.GS_State.GS_RunFast:
				gameInfo.GameDistance += Time.smoothDeltaTime * GameInfo.RunFastMove * 60f;
				break;

		default:
			
			
			gameInfo.GameDistance += Time.smoothDeltaTime * gameInfo.GameMove[(int)gameInfo.gamespeed] * 60f;
			break;
		}

		switch( gameInfo.GameState )
		{
			// Fever setup runs for exactly one frame. The state moves to GS_FEVER at once, the
			// normal transporters return their objects, the fever pair is filled and becomes
			// current, and an 8.5 second DoBonusTime coroutine is started. Reaching GS_FEVEREND is
			// left to code outside this method.
			case GameInfo.GS_State.GS_FEVERINIT:

				SwitchTransporter(true);
			
				FrontBackgroud[0].SetActive(false);
				FrontBackgroud[1].SetActive(false);
			
				gameInfo.GameState = GameInfo.GS_State.GS_FEVER;

				if ( player.GetCharAbilityList(ABILITYTYPE.AT_ATTACKUP) > 0)
				{
					OnGameEffect((int) BaseObject.Obj_Type.OT_AttackUp);
				}
			
				objectsMove[0].RecycleList();
				objectsMove[1].RecycleList();

				DistanceFeverCreateObject(FeverobjMove[0].gameObject, TileLoader.LOAD_POSITION);
				DistanceFeverCreateObject(FeverobjMove[1].gameObject, TileLoader.LOAD_POSITION);

				InitMapPosition(FeverobjMove[0], FeverobjMove[1]);
			
				tileLoader.LoadTileInstance(FeverobjMove[0].transform, 0f, gameInfo.MapDistance);
				tileLoader.LoadTileInstance(FeverobjMove[1].transform, 0f, gameInfo.MapDistance);

				currentTransporter = FeverobjMove[0];
				nextTransporter = FeverobjMove[1];

				backgroud.ChangAction();
				
				FeverobjMove[0].Game_Start();
				FeverobjMove[1].Game_Start();
			
				StartCoroutine(DoBonusTime (8.5f) );
			
				gameInfo.isActiveBonusTime = true;

				if ( gameInfo.gameMode == GameInfo.GameMode.GM_Party )
				{
					raceManager.FeverAttack();
				}
			
				InGameUiController.Instance.ChangeUiMode(true);
				pet.MiniGame_BossAttack();

				gameInfo.HitScore = 0;
				Effect_MiniGameGetCoin.MiniGameGetCoinCnt = 0;
				gameInfo.OneHit = false;
				break;

			// Undoes the fever setup in reverse. The map is restored from TempMapMode, the state
			// goes back to GS_NORMAL, the fever pair returns its objects, and the normal pair is
			// refilled from LOAD_POSITION and made current again.
			case GameInfo.GS_State.GS_FEVEREND:
				//배경은 원래 폼으로 돌림
				gameInfo.MapMode = gameInfo.TempMapMode;
			
				GameSoundBehaviour.Instance.PlayBGM( gameInfo.gameBGM );

			
				fandInOut.FandeInOutStar();

				gameInfo.GameState = GameInfo.GS_State.GS_NORMAL;

				gameInfo.player.OnFeverEnd();
				gameInfo.FeverEnd();

				SwitchTransporter(false);
			
				FrontBackgroud[0].SetActive(true);
				FrontBackgroud[1].SetActive(true);
			
				FeverobjMove[0].RecycleList();
				FeverobjMove[1].RecycleList();

			
				DistanceCreateObject(objectsMove[0].gameObject, TileLoader.LOAD_POSITION);
				DistanceCreateObject(objectsMove[1].gameObject, TileLoader.LOAD_POSITION);
			
				InitMapPosition(objectsMove[0], objectsMove[1]);

				tileLoader.LoadTileInstance(objectsMove[0].transform, 0f, gameInfo.MapDistance);
				tileLoader.LoadTileInstance(objectsMove[1].transform, 0f, gameInfo.MapDistance);
			
				currentTransporter = objectsMove[0];
				nextTransporter = objectsMove[1];

				backgroud.ChangAction();
			
				InGameUiController.Instance.ChangeUiMode(false);

			break;

			case GameInfo.GS_State.GS_FEVER:
				break;
		}
	}


	/// <summary>
	/// Returns an object to its type's recycle list and parks it under GameObjectCollect.
	/// GetGameObject takes objects back from the front of that list.
	/// </summary>
	public override void RecycleAdd(int type, GameObject obj)
	{
		obj.transform.parent = GameObjectCollect.transform;
		
		RecycleObjList.Add(type, obj);
	}

	public override void DespawnPoolType( int type, GameObject obj )
	{
		objectPool.DespawnPoolType(type, obj.transform);
	}

	private void DebugCount(BaseObject.Obj_Type type)
	{
	}

	/// <summary>
	/// Hands out an object of the given type. It reuses the first entry of the recycle list when
	/// there is one. When the list is null or empty, it instantiates a new copy at the origin from
	/// the common resource and calls Init on it. Either way the object ends up parented under this
	/// manager.
	/// </summary>
	public override GameObject GetGameObject(int type)
	{
		GameObject YObj;

		List<GameObject> objList = RecycleObjList[type];
		
		if(objList == null)
		{
			log.Debug("type = {0}",type);

			GameObject source = commonResource.GetGameObj(type);

			if (source == null)
				Debug.Log((BaseObject.Obj_Type)type);

			if ( source == null )
			{
				source = null;
			}
			
			YObj = GameObjectExtMethod.Instantiate<GameObject>(source, Vector3.zero, Quaternion.identity);
			YObj.name = source.name;
			this.YObj = YObj.GetComponent<BaseObject>();
			if (this.YObj != null)
			{
				this.YObj.Init();
			}
			DebugCount((BaseObject.Obj_Type)type);
			
		}
		else if(objList.Count == 0)
		{
			log.Debug("type1 = {0}",type);

			GameObject source = commonResource.GetGameObj(type);

			if (source == null)
				Debug.Log((BaseObject.Obj_Type)type);
			
			YObj = GameObjectExtMethod.Instantiate<GameObject>(source, Vector3.zero, Quaternion.identity);
			YObj.name = source.name;
			this.YObj = YObj.GetComponent<BaseObject>();
			this.YObj.Init();
			DebugCount((BaseObject.Obj_Type)type);
		}
		else
		{
			YObj = objList[0];
			this.YObj = YObj.GetComponent<BaseObject>();
			// Removing index 0 keeps a reused object from being handed out twice before RecycleAdd
			// returns it.
			objList.RemoveAt(0);
		}

		YObj.transform.parent = transform;

		return YObj;
	}

	public override GameObject GetPoolType(int type)
	{
		return objectPool.GetPoolType(type).gameObject;
	}

	public override GameObject OnGameObject(int type, BaseObject obj)
	{
		return OnGameObject(type,obj.t.position,obj.t.rotation, (obj).transform.localScale);
	}

	public override GameObject OnGameObject(int type, GameObject obj)
	{
		return OnGameObject(type,obj.transform.position,obj.transform.rotation, obj.transform.localScale);
	}

	/// <summary>
	/// Every OnGameObject overload ends in the six-argument quaternion version. Euler vectors are
	/// converted here, and calls without a group use groupID 0 and groupCnt 0.
	/// </summary>
	public override GameObject OnGameObject(int type, Vector3 Postion, Vector3 Rotation, Vector3 Scale)
	{		
		Quaternion q = new Quaternion(0,0,0,1);
		q.eulerAngles = Rotation;

		return OnGameObject( type,  Postion,q,  Scale,  0,  0);
	}

	public override GameObject OnGameObject(int type, Vector3 Postion, Vector3 Rotation, Vector3 Scale, int groupID, int groupCnt)
	{		
		Quaternion q = new Quaternion(0,0,0,1);
		q.eulerAngles = Rotation;

		return OnGameObject( type, Postion, q, Scale, groupID, groupCnt);

	}

	 
	

	public override GameObject OnGameObject(int type, Vector3 Postion, Quaternion quaternion, Vector3 Scale)
	{
		return OnGameObject( type,  Postion,quaternion,  Scale,  0,  0);
	}

	/// <summary>
	/// Spawns an object. Random types are resolved first, then the object is taken from the recycle
	/// list, restarted, counted for missions when it is an obstacle type, and given its state,
	/// group, position, rotation and scale.
	/// </summary>
	public override GameObject OnGameObject(int type, Vector3 Postion, Quaternion quaternion, Vector3 Scale , int groupID, int groupCnt)
	{
        // if type is random item, give it a random item type
        switch ((BaseObject.Obj_Type)type)
        {
            case BaseObject.Obj_Type.OT_RandomItem:
                // Random.Range with int arguments excludes the upper bound, so the + 1 makes
                // OT_SpCandy2 possible. Any type from OT_Star through OT_SpCandy2 may come out,
                // and this depends on their enum order.
                type = UnityEngine.Random.Range((int)BaseObject.Obj_Type.OT_Star, (int)BaseObject.Obj_Type.OT_SpCandy2 + 1);
                break;

            case BaseObject.Obj_Type.OT_RandomBonus:
                type = UnityEngine.Random.Range((int)BaseObject.Obj_Type.OT_MoreCandy, (int)BaseObject.Obj_Type.OT_Frog + 1);
                break;
        }

        // add object to the level
		GameObject YObj_ = GetGameObject(type);
		YObj = YObj_.GetComponent<BaseObject>();
		YObj.ReStart();

		switch ((BaseObject.Obj_Type)type)
		{
            case BaseObject.Obj_Type.OT_Candy:
                candy = (Candy)YObj;
                break;

            case BaseObject.Obj_Type.OT_GoldCoin:
            case BaseObject.Obj_Type.OT_SilverCoin:
            case BaseObject.Obj_Type.OT_BronzeCoin:
            case BaseObject.Obj_Type.OT_HighCoin:
                break;

            case BaseObject.Obj_Type.OT_UpSmallObstacle:
            case BaseObject.Obj_Type.OT_UpBigObstacle:
                // Mission counters go up when these obstacles are spawned, not when they are
                // passed or destroyed.
                gameInfo.IncrementMissionCnt(MissionCountType.UpObstacle);
                break;

            case BaseObject.Obj_Type.OT_Floor_Down:
                gameInfo.IncrementMissionCnt(MissionCountType.DownObstacle);
                break;

            case BaseObject.Obj_Type.OT_SkyObstacle:
                gameInfo.IncrementMissionCnt(MissionCountType.SkyObstacle);
                break;
		}

		YObj.State_vaule = BaseObject.Obj_State.OS_NONE;
		
		YObj.groupID = groupID;
		YObj.groupTotalCnt = groupCnt;

		// Position is only written for types where NotLocalPosionCheck is true. Rotation and scale
		// are always written.
		if ( NotLocalPosionCheck( type ))
		{
			YObj.transform.position = Postion;	
		}
		
		YObj_.transform.rotation = quaternion;
		YObj_.transform.localScale = Scale;

		return YObj_;
	}

	/// <summary>
	/// Gets a pooled effect and places it at Pos plus the effect's own offset. For example, Pos
	/// (100, 50, 0) with offsets (10, -5, 0) gives (110, 45, 0).
	/// </summary>
	public override GameObject OnGameEffect(int type, Vector3 Pos)
	{
		GameObject Effect = OnGameEffect( type);
		
		float addX = Effect.GetComponent<BaseEffect>().addX;
		float addY = Effect.GetComponent<BaseEffect>().addY;
		float addZ = Effect.GetComponent<BaseEffect>().addZ;

		
		Effect.transform.position = new Vector3(Pos.x + addX, Pos.y + addY, Pos.z + addZ);
		
		return Effect;
	}

	/// <summary>
	/// Takes an effect from the object pool, which is separate from the recycle lists, and parents
	/// it under this manager. A shield effect is instead parented to the player's Root bone, so it
	/// moves with the player.
	/// </summary>
	public override GameObject OnGameEffect(int type)
	{
		GameObject Object = GetPoolType(type);
		Object.transform.parent = transform;

        BaseObject.Obj_Type effectType = (BaseObject.Obj_Type)type;
        switch ( effectType )
		{
		case BaseObject.Obj_Type.OT_Effect_Shield:
			
			Transform trans = gameInfo.player._boneAnimation.GetBoneTransform("Root");
			
			Object.transform.parent = trans;
			break;
	    }

        return Object;
	}

	/// <summary>
	/// Adds OT_BigSpecCandy1 and OT_BigSpecCandy2 to the base set of types whose world position
	/// OnGameObject sets. For those two the result is always true, whatever the base returns.
	/// </summary>
	protected override bool NotLocalPosionCheck(int type)
	{
		var bCheck = base.NotLocalPosionCheck (type);

		switch ( (BaseObject.Obj_Type)type )
		{
		case BaseObject.Obj_Type.OT_BigSpecCandy1:
		case BaseObject.Obj_Type.OT_BigSpecCandy2:
			bCheck = bCheck || true;
			break;
		}

		return bCheck;
	}

	/// <summary>
	/// Both entry points share DistanceCreateObject0. They differ only in which transporter array
	/// and component they pass and in the fever flag.
	/// </summary>
	public override void DistanceFeverCreateObject(GameObject Parent, float X)
	{
		DistanceCreateObject0(Parent, FeverobjMove, Parent.GetComponent<FeverObjMove>(), X, true);
	}

    public override void DistanceCreateObject(GameObject Parent, float X)
    {
        DistanceCreateObject0(Parent, objectsMove, Parent.GetComponent<ObjectsMove>(), X, false);
    }
    
	/// <summary>
	/// World points for pet abilities. The score-up ability aims 80 left of and 70 above the boss.
	/// Cliff revival uses a fixed point, and every other key gets Vector3.zero.
	/// </summary>
	public override Vector3 GetPetTargetPostion( ABILITYTYPE key )
	{
		switch( key )
		{
		case ABILITYTYPE.AT_MINIGAME_SCOREUP:
			
			Vector3 vec = raceManager.ai_boss.transform.position;
			
			return new Vector3( vec.x - 80f, vec.y+70f, vec.z );
			
		case ABILITYTYPE.AT_CLIFF_REVIVAL:
			
			return new Vector3(200, 600, -10);
		}
		
		return Vector3.zero;
	}

	/// <summary>
	/// Picks a target for a pet ability from the cached furthest objects. An obstacle qualifies
	/// only when its x is strictly between 1500 and 2000, and a star only when its x is strictly
	/// between 1000 and 1500. A returned target is cleared from the cache, so the next call returns
	/// null until Update refreshes it in GS_NORMAL.
	/// </summary>
	public override BaseObject GetPetTargetObj( ABILITYTYPE key )
	{
		switch( key )
		{
		case ABILITYTYPE.AT_SEC_DESTORYOBSTACLE:
			
			if ( FurthermostObstacle == null )
				return null;
			
			if ( FurthermostObstacle.transform.position.x > 1500)
			{
				if ( FurthermostObstacle.transform.position.x < 2000)
				{
					BaseObject ret = FurthermostObstacle.GetComponent<BaseObject>();
					FurthermostObstacle = null;
					return ret;
				}
			}
			break;
			
		case ABILITYTYPE.AT_SEC_CREATEGIANT :
		case ABILITYTYPE.AT_SEC_RANDOMITEM:
		case ABILITYTYPE.AT_SEC_CREATESTATIMEBONUS:
		case ABILITYTYPE.AT_SEC_STARCHANGECOIN :
		case ABILITYTYPE.AT_SEC_STARPOWERUP:
		case ABILITYTYPE.AT_CANDYBIGPOWERUP:
			
			if ( FurthermostStar == null )
			{
				return null;
			}
			
			if (FurthermostStar.transform.position.x > 1000)
			{
				if ( FurthermostStar.transform.position.x < 1500)
				{
					BaseObject ret = FurthermostStar.GetComponent<BaseObject>();
					FurthermostStar = null;
					return ret;
				}
			}
			break;
			
		case ABILITYTYPE.AT_SEC_CHARATEROBSTACLE:
		case ABILITYTYPE.AT_SEC_CHARATERATT:
			return raceManager.GetPetTargetObj();
		}
		
		return null;
	}

	private void OnApplicationQuit()
	{
	}

	/// <summary>
	/// Copies one row of the speed, jump and gravity tables by the character's speed ability value:
	/// 0 uses row 0, under 10 uses row 1, under 20 uses row 2 and under 30 uses row 3. A value of
	/// 30 or more matches no branch and leaves the arrays as they were. Slot 5 of each array
	/// repeats column 4, so the two fastest tiers share values.
	/// </summary>
	public override void InitPhysical()
	{
#region G_Move_설정.
		
		if ( gameInfo.player.GetCharAbilityList(ABILITYTYPE.AT_SPEEDUP) == 0)
		{
			gameInfo.GameMove[0] = gameInfo.GameMoveRec[0,0];
			gameInfo.GameMove[1] = gameInfo.GameMoveRec[0,1];
			gameInfo.GameMove[2] = gameInfo.GameMoveRec[0,2];
			gameInfo.GameMove[3] = gameInfo.GameMoveRec[0,3];
			gameInfo.GameMove[4] = gameInfo.GameMoveRec[0,4];
			gameInfo.GameMove[5] = gameInfo.GameMoveRec[0,4];

			gameInfo.JumpSpeed[0] = gameInfo.JumpSpeedRec[0,0];
			gameInfo.JumpSpeed[1] = gameInfo.JumpSpeedRec[0,1];
			gameInfo.JumpSpeed[2] = gameInfo.JumpSpeedRec[0,2];
			gameInfo.JumpSpeed[3] = gameInfo.JumpSpeedRec[0,3];
			gameInfo.JumpSpeed[4] = gameInfo.JumpSpeedRec[0,4];
			gameInfo.JumpSpeed[5] = gameInfo.JumpSpeedRec[0,4];
			
			gameInfo.Gravity[0] = gameInfo.GravityRec[0,0];
			gameInfo.Gravity[1] = gameInfo.GravityRec[0,1];
			gameInfo.Gravity[2] = gameInfo.GravityRec[0,2];
			gameInfo.Gravity[3] = gameInfo.GravityRec[0,3];
			gameInfo.Gravity[4] = gameInfo.GravityRec[0,4];
			gameInfo.Gravity[5] = gameInfo.GravityRec[0,4];
			
		}
		else if ( 10 > gameInfo.player.GetCharAbilityList(ABILITYTYPE.AT_SPEEDUP))
		{
			gameInfo.GameMove[0] = gameInfo.GameMoveRec[1,0];
			gameInfo.GameMove[1] = gameInfo.GameMoveRec[1,1];
			gameInfo.GameMove[2] = gameInfo.GameMoveRec[1,2];
			gameInfo.GameMove[3] = gameInfo.GameMoveRec[1,3];
			gameInfo.GameMove[4] = gameInfo.GameMoveRec[1,4];
			gameInfo.GameMove[5] = gameInfo.GameMoveRec[1,4];
			
			gameInfo.JumpSpeed[0] = gameInfo.JumpSpeedRec[1,0];
			gameInfo.JumpSpeed[1] = gameInfo.JumpSpeedRec[1,1];
			gameInfo.JumpSpeed[2] = gameInfo.JumpSpeedRec[1,2];
			gameInfo.JumpSpeed[3] = gameInfo.JumpSpeedRec[1,3];
			gameInfo.JumpSpeed[4] = gameInfo.JumpSpeedRec[1,4];
			gameInfo.JumpSpeed[5] = gameInfo.JumpSpeedRec[1,4];
			
			gameInfo.Gravity[0] = gameInfo.GravityRec[1,0];
			gameInfo.Gravity[1] = gameInfo.GravityRec[1,1];
			gameInfo.Gravity[2] = gameInfo.GravityRec[1,2];
			gameInfo.Gravity[3] = gameInfo.GravityRec[1,3];
			gameInfo.Gravity[4] = gameInfo.GravityRec[1,4];
			gameInfo.Gravity[5] = gameInfo.GravityRec[1,4];
			
		}
		else if ( 20 > gameInfo.player.GetCharAbilityList(ABILITYTYPE.AT_SPEEDUP))
		{
			gameInfo.GameMove[0] = gameInfo.GameMoveRec[2,0];
			gameInfo.GameMove[1] = gameInfo.GameMoveRec[2,1];
			gameInfo.GameMove[2] = gameInfo.GameMoveRec[2,2];
			gameInfo.GameMove[3] = gameInfo.GameMoveRec[2,3];
			gameInfo.GameMove[4] = gameInfo.GameMoveRec[2,4];
			gameInfo.GameMove[5] = gameInfo.GameMoveRec[2,4];
			
			gameInfo.JumpSpeed[0] = gameInfo.JumpSpeedRec[2,0];
			gameInfo.JumpSpeed[1] = gameInfo.JumpSpeedRec[2,1];
			gameInfo.JumpSpeed[2] = gameInfo.JumpSpeedRec[2,2];
			gameInfo.JumpSpeed[3] = gameInfo.JumpSpeedRec[2,3];
			gameInfo.JumpSpeed[4] = gameInfo.JumpSpeedRec[2,4];
			gameInfo.JumpSpeed[5] = gameInfo.JumpSpeedRec[2,4];
			
			gameInfo.Gravity[0] = gameInfo.GravityRec[2,0];
			gameInfo.Gravity[1] = gameInfo.GravityRec[2,1];
			gameInfo.Gravity[2] = gameInfo.GravityRec[2,2];
			gameInfo.Gravity[3] = gameInfo.GravityRec[2,3];
			gameInfo.Gravity[4] = gameInfo.GravityRec[2,4];
			gameInfo.Gravity[5] = gameInfo.GravityRec[2,4];
			
		}
		else if ( 30 > gameInfo.player.GetCharAbilityList(ABILITYTYPE.AT_SPEEDUP))
		{
			gameInfo.GameMove[0] = gameInfo.GameMoveRec[3,0];
			gameInfo.GameMove[1] = gameInfo.GameMoveRec[3,1];
			gameInfo.GameMove[2] = gameInfo.GameMoveRec[3,2];
			gameInfo.GameMove[3] = gameInfo.GameMoveRec[3,3];
			gameInfo.GameMove[4] = gameInfo.GameMoveRec[3,4];
			gameInfo.GameMove[5] = gameInfo.GameMoveRec[3,4];
			
			gameInfo.JumpSpeed[0] = gameInfo.JumpSpeedRec[3,0];
			gameInfo.JumpSpeed[1] = gameInfo.JumpSpeedRec[3,1];
			gameInfo.JumpSpeed[2] = gameInfo.JumpSpeedRec[3,2];
			gameInfo.JumpSpeed[3] = gameInfo.JumpSpeedRec[3,3];
			gameInfo.JumpSpeed[4] = gameInfo.JumpSpeedRec[3,4];
			gameInfo.JumpSpeed[5] = gameInfo.JumpSpeedRec[3,4];
			
			gameInfo.Gravity[0] = gameInfo.GravityRec[3,0];
			gameInfo.Gravity[1] = gameInfo.GravityRec[3,1];
			gameInfo.Gravity[2] = gameInfo.GravityRec[3,2];
			gameInfo.Gravity[3] = gameInfo.GravityRec[3,3];
			gameInfo.Gravity[4] = gameInfo.GravityRec[3,4];
			gameInfo.Gravity[5] = gameInfo.GravityRec[3,4];
		}
#endregion
	}
}
