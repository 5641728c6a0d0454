/*
 * Runs the tutorial stage on top of BaseGameManager. OnEnable swaps in fixed default character and
 * pet IDs, and OnDisable restores them and records the tutorial as done. ReStart resets scores,
 * physics tables and both mover pairs, then starts the player, pet and movers. Each FixedUpdate
 * advances GameDistance, asks TutorialManager for the hint, pause flag and text at that distance,
 * moves the mover pair that matches the game state, and handles the one-step fever start and end
 * transitions. Spawned objects come from a per-type recycle list or are instantiated from
 * commonResource, and effects come from the object pool.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using common.log;
using common.util;

public class TutorialGameManager : BaseGameManager
{
	public static common.log.Logger log = common.log.LogManager.GetLogger(typeof(GameManagerbehaviour));
	
	public GameObject GameObjectCollect;
	public GameObject GameBonus;
	/// <summary>
	/// Scratch reference to the BaseObject of the most recently fetched object; GetGameObject and
	/// OnGameObject overwrite it on every call.
	/// </summary>
	BaseObject YObj;
	Jewel jewel;
	Candy candy;
	public GameObject CreateObject;
	
	public GameObject SallyCut_IN;
	public GameObject ScreenTouch;
	public GameObject Label_Text;
	public GameObject Touch_Text;
	public GameObject CentorFinger;
	public GameObject TextFinger;
	public GameObject GaugeFinger;
	public GameObject BlackScreen;
	public GameObject BonusTimeEffect;
	public Tutorial_Button_Skip skipButton;
	public GameObject AI_Boss;
	AI_BOSS ai_boss;
	public GameObject AI_Brown;
	TutorialAI ai_brown;
	
	TutorialManager Tutorialmanager;
	
	float Time_deltaTime;
	
	/// <summary>
	/// Account selections saved by OnEnable so OnDisable can put them back after the tutorial
	/// forces its own character and pet.
	/// </summary>
	ITEM_ID oldCharId;
	ITEM_ID oldPetId;
	
	protected override void InitBegin()
	{
		isTutorial = true;
		
	}
	
	protected override void InitEnd()
	{
		
		// Movers are found by child name under t; each pair alternates as current and next
		// transporter when the map switches between normal and fever.
		objectsMove[0] = t.FindChild("TutorialObjMove1").gameObject.GetComponent<ObjectsMove>();
		objectsMove[1] = t.FindChild("TutorialObjMove2").gameObject.GetComponent<ObjectsMove>();
		
		FeverobjMove[0] = t.FindChild("FeverObjMove1").gameObject.GetComponent<FeverObjMove>();
		FeverobjMove[1] = t.FindChild("FeverObjMove2").gameObject.GetComponent<FeverObjMove>();
		
		FrontBackgroud[0] = t.FindChild("FrontBackgroud1").gameObject.GetComponent<FrontBackground>();
		FrontBackgroud[1] = t.FindChild("FrontBackgroud2").gameObject.GetComponent<FrontBackground>();
		
		gameInfo.GameState = GameInfo.GS_State.GS_NORMAL;
		gameInfo.MapMode = VariousData.Map_Mode.Map_Single1;
		
		// These cached references are used on every FixedUpdate, so InitEnd has to run before the
		// first physics step.
		Tutorialmanager = TutorialManager.GetInstance();
		ai_brown = AI_Brown.GetComponent<TutorialAI>();
		ai_boss = AI_Boss.GetComponent<AI_BOSS>();
	}
	
	public override void ReStart()
	{
		gameInfo.MapMode = VariousData.Map_Mode.Map_Single1;
		Background.Instance.ChangAction();
		gameInfo.InitFever( GameBonus );
		InitPhysical();
		
		pet.ReStart();
		player.ReStart();
		
		gameInfo.GameDistance = 0;
		gameInfo.FeverActionCnt 	= 0;
		gameInfo.StartDashMagnetTime = 0;
		gameInfo.TreasureBoxCnt 	= 0;
		
		gameInfo.CharBonusScore	= 0;
		gameInfo.HitBonusScore	= 0;
		gameInfo.CurCoinScore 	= 0;
		gameInfo.CurCandyScore 	= 0;
		gameInfo.BonusTimeScore = 0;
		
		
		Tutorialmanager.Init();
		
		// Fever movers are initialised, hidden and emptied so the run starts on the normal movers
		// only.
		FeverobjMove[0].Init( true );
		FeverobjMove[1].Init( false );
		FeverobjMove[0].SetActive( false );
		FeverobjMove[1].SetActive( false );
		FeverobjMove[0].RecycleList();
		FeverobjMove[1].RecycleList();
							
		objectsMove[0].Init( true );
		objectsMove[1].Init( false );
		objectsMove[0].RecycleList();
		objectsMove[1].RecycleList();
		
		for(int i=0; i<4; ++i)
		{
			gameInfo.feverUI[i].FeverChecking();
			gameInfo.feverUI[i].SetActive(true);
		}
		
		// Stamina restarts at 100, while TotalStamina is the account HP plus the character's
		// start-time ability bonus.
		gameInfo.Stamina 		= 100;
		gameInfo.GameDistance		= 0;
		gameInfo.TotalStamina		= UserAccount.HP + player.GetCharAbilityList( ABILITYTYPE.AT_STARTTTIME_ADDTIME );
		
		ReStart0();
		
		Game_Start();
		// The skip flag is cleared only after Game_Start, so a skip from an earlier run cannot
		// carry over.
		GameInfo.GetInstance().Tutorial_Skip = false;
	}
		
	private void Game_Start()
	{
		pet.Game_Start();
		player.Game_Start();
		
		UpdateCk = true;
		
		objectsMove[0].Game_Start();
		objectsMove[1].Game_Start();
		
		FeverobjMove[0].Game_Start();
		FeverobjMove[1].Game_Start();
		
		StartCoroutine( Charactor_Start() );
	}
	
	/// <summary>
	/// The 0.05 s wait moves the switch to OS_MOVE and animation 1 after all the Game_Start calls
	/// of the current frame.
	/// </summary>
	private IEnumerator Charactor_Start()
	{
		yield return new WaitForSeconds(0.05f);
		player.State_vaule = BaseObject.Obj_State.OS_MOVE;
		player._boneAnimation.Play(1);
	}
	
	/// <summary>
	/// The tutorial always plays with the default character and pet, so the account's choices are
	/// swapped out here and restored in OnDisable.
	/// </summary>
	protected override void OnEnable()
	{
		Singleton<TutorialGameManager>.OnEnable( this );
		oldCharId = UserAccount.SelectedGameCharID;
		oldPetId = UserAccount.SelectedGamePetID;
		UserAccount.SelectedGameCharID = ITEM_ID.CONY_DEFAULT;
		UserAccount.SelectedGamePetID = ITEM_ID.SALLY_DEFAULT;
	}
	
	protected override void OnDisable()
	{
		Singleton<TutorialGameManager>.OnDisable( this );
		UserAccount.SelectedGameCharID = oldCharId;
		UserAccount.SelectedGamePetID = oldPetId;
		// The done flag is written on every disable, so leaving the tutorial by any route marks it
		// as done.
		common.config.GamePrefs.SetBool("tutorial_done", true);
	}
	
	public override void RecycleAdd( int type, GameObject obj )
	{
	 	if(obj==null)
		{
			obj.transform.parent = GameObjectCollect.transform;;
		}
		// The object is parked under GameObjectCollect at local origin and stored under its type
		// key, where GetGameObject will look for it.
		obj.transform.parent = GameObjectCollect.transform;;
		obj.transform.localPosition = Vector3.zero;
			
		RecycleObjList.Add( type, obj );
	}
	
	
	public override void DespawnPoolType( int type, GameObject obj )
	{
		objectPool.DespawnPoolType(type, obj.transform);
	}
	
	/// <summary>
	/// Reuses the first recycled object of this type when one exists; otherwise, when the list is
	/// null or empty, it instantiates from commonResource and calls Init. Recycled objects are not
	/// re-initialised here, because OnGameObject calls ReStart on every fetched object. Either way
	/// the object is reparented under this manager.
	/// </summary>
	public override GameObject GetGameObject( int type )
	{
		GameObject obj;
		
		List<GameObject> objList;
		objList = RecycleObjList[type];
		
		if(objList == null)
		{
			log.Debug("type = {0}", type);
			GameObject resource;
			
			resource = commonResource.GetGameObj( type );
			obj = GameObjectExtMethod.Instantiate<GameObject>( resource, Vector3.zero, Quaternion.identity);
			obj.name = resource.name;
			YObj = obj.GetComponent<BaseObject>();
			YObj.Init();
		}
		else
		{
		    if(objList.Count <= 0)
		    {
				log.Debug("type1 = {0}", type);
				GameObject resource;
				
				resource = commonResource.GetGameObj( type );
				obj = GameObjectExtMethod.Instantiate<GameObject>( resource, Vector3.zero, Quaternion.identity);
				obj.name = resource.name;
				YObj = obj.GetComponent<BaseObject>();
			    YObj.Init();
		    }
			else
			{
				obj = objList[0];
				YObj = obj.GetComponent<BaseObject>();
				objList.RemoveAt(0);
			}
		}
		obj.transform.parent = transform;
		return obj;
	}
	
	
	public override GameObject GetPoolType( int type )
	{
		return objectPool.GetPoolType( type ).gameObject;
	}
	
	public override GameObject OnGameObject( int type, BaseObject obj )
	{
		return OnGameObject(type, obj.t.position, obj.t.rotation, obj.transform.localScale);
	}
	
	public override GameObject OnGameObject( int type, GameObject obj )
	{
		return OnGameObject(type, obj.transform.position, obj.transform.rotation, obj.transform.localScale);
	}
	
	/// <summary>
	/// Euler angles are turned into a quaternion, and the call is forwarded with group 0 and count
	/// 0.
	/// </summary>
	public override GameObject OnGameObject( int type, Vector3 Postion, Vector3 Rotation, Vector3 Scale )
	{
		Quaternion quaternion = new Quaternion(0f, 0f, 0f, 1f);
		quaternion.eulerAngles = Rotation;
		return OnGameObject(type, Postion, quaternion, Scale, 0, 0);
	}
	
	public override GameObject OnGameObject( int type, Vector3 Postion, Vector3 Rotation, Vector3 Scale, int groupID, int groupCnt )
	{
		Quaternion quaternion = new Quaternion(0f, 0f, 0f, 1f);
		quaternion.eulerAngles = Rotation;
		return OnGameObject(type, Postion, quaternion, Scale, groupID, groupCnt);
	}
	
	public override GameObject OnGameObject( int type, Vector3 Postion, Quaternion quaternion, Vector3 Scale )
	{
		return OnGameObject(type, Postion, quaternion, Scale, 0, 0);
	}
	
	public override GameObject OnGameObject( int type, Vector3 Postion, Quaternion quaternion, Vector3 Scale, int groupID, int groupCnt )
	{
		// Random types are resolved first. Random.Range with int arguments excludes the upper
		// bound, hence the +1: OT_RandomItem yields any type from OT_GoldCoin through
		// OT_BronzeCandy inclusive.
		switch((BaseObject.Obj_Type) type)
		{
		case BaseObject.Obj_Type.OT_RandomItem:	
			type = UnityEngine.Random.Range( (int)BaseObject.Obj_Type.OT_GoldCoin, (int)BaseObject.Obj_Type.OT_BronzeCandy+1 );		
			break;
		case BaseObject.Obj_Type.OT_RandomBonus:	
			type = UnityEngine.Random.Range( (int)BaseObject.Obj_Type.OT_BronzeCoinMagnet,  (int)BaseObject.Obj_Type.OT_HighCandyMagnet+1 );		
			break;
		}
	
		GameObject obj = GetGameObject( type );
		YObj = obj.GetComponent<BaseObject>();
		YObj.ReStart();
		
		// Per-type setup: coins get their animation re-enabled, the high coin is upgraded first,
		// and the obstacle types bump their mission counters as they spawn.
		switch((BaseObject.Obj_Type)type)
		{
		case BaseObject.Obj_Type.OT_Candy:
			break;
		case BaseObject.Obj_Type.OT_GoldCoin:
		case BaseObject.Obj_Type.OT_SilverCoin:
		case BaseObject.Obj_Type.OT_BronzeCoin:
			jewel = (Jewel)YObj;
			jewel.Ani2d.transform.animation.enabled = true;
			break;
		case BaseObject.Obj_Type.OT_HighCoin:
			jewel = (Jewel)YObj;
			jewel.OnUpgradeJewel();
			jewel.Ani2d.transform.animation.enabled = true;
			break;
		case BaseObject.Obj_Type.OT_UpSmallObstacle:
		case BaseObject.Obj_Type.OT_UpBigObstacle:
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
		
		// Position is applied only when NotLocalPosionCheck allows it; rotation and scale are
		// always applied.
		if(NotLocalPosionCheck( type ))
		{
			YObj.transform.position = Postion;
		}
		obj.transform.rotation = quaternion;
		obj.transform.localScale = Scale;
		return obj;
	}
	
	public override GameObject OnGameEffect( int type, Vector3 Pos )
	{
		GameObject gameObjectFromPool = OnGameEffect ( type);
		gameObjectFromPool.transform.position = Pos;
		return gameObjectFromPool;
	}

	/// <summary>
	/// Effects are taken from the object pool and parented to this manager. The shield is the
	/// exception: it is parented to the player's Root bone so it follows the character.
	/// </summary>
	public override GameObject OnGameEffect( int type )
	{
		GameObject objectFromPool = GetPoolType( type );
		
		objectFromPool.transform.parent = this.transform;

		switch ((BaseObject.Obj_Type)type)
		{			
		case BaseObject.Obj_Type.OT_Effect_Shield: //Shield_Effect
			Transform rootBone = gameInfo.player._boneAnimation.GetBoneTransform("Root");
			objectFromPool.transform.parent = rootBone;
			break;
		}
		
		return objectFromPool;
	}
		
	private void FixedUpdate ()
	{
		LoadTile();
				
		if(gameInfo.Mini_Draw_Sound_Delay > 0)
		{
			gameInfo.Mini_Draw_Sound_Delay -= UnityEngine.Time.fixedDeltaTime;
		}
		if(gameInfo.Mini_Hit_Sound_Delay > 0)
		{
			gameInfo.Mini_Hit_Sound_Delay -= UnityEngine.Time.fixedDeltaTime;
		}

		if(gameInfo==null)
		{
			gameInfo = GameInfo.GetInstance();
		}
		
		// Per-step movement is the table value for the current speed times fixedDeltaTime times
		// 60, so table values are per 60 fps frame. For example, 5 with a 0.02 s step gives 6
		// units.
		gameInfo.GameMove_DelaTime		= gameInfo.GameMove[(int)gameInfo.gamespeed] * UnityEngine.Time.fixedDeltaTime * 60;

		switch( gameInfo.GameState )
		{
		case GameInfo.GS_State.GS_GAMEOVER:
			inGameUiController.ingameHp.End();
			UpdateCk = false;
			break;
		default:
	        gameInfo.GameDistance += gameInfo.GameMove_DelaTime;
	        Time_deltaTime = Time.fixedDeltaTime;
	        // gameInfo.Update runs only in GS_NORMAL and only while stamina is above 30.
	        if( gameInfo.GameState == GameInfo.GS_State.GS_NORMAL && gameInfo.Stamina > 30 )
	        {
				gameInfo.Update( Time_deltaTime * GameInfo.staminaReduceScale );
	        }
			break;
		}
		
		// Tutorial data is chosen by distance travelled. When the manager reports the end, the
		// skip button completes or skips, depending on the mission tutorial, and the flag is
		// cleared so this happens once.
		var tutorialData = Tutorialmanager.OnTutorialData(gameInfo.GameDistance);
		if(Tutorialmanager.EndCheck)
		{
			if(MissionManager.Instance.IsInGameTutorialOpen())
			{
				skipButton.Complete();
			}
			else
			{
				skipButton.Skip();
			}
			Tutorialmanager.EndCheck = false;
		}
		
		// The finger code picks one of three hints: T for text, C for centre, G for gauge; any
		// other value hides all three.
		if(tutorialData.finger == "T")
		{
			CentorFinger.SetActive(false);
			TextFinger.SetActive(true);
			GaugeFinger.SetActive(false);
		}
		else if(tutorialData.finger == "C")
		{
			CentorFinger.SetActive(true);
			TextFinger.SetActive(false);
			GaugeFinger.SetActive(false);
		}
		else if(tutorialData.finger == "G")
		{
			CentorFinger.SetActive( false );
			TextFinger.SetActive( false );
			GaugeFinger.SetActive( true );
		}
		else
		{
			CentorFinger.SetActive( false );
			TextFinger.SetActive( false );
			GaugeFinger.SetActive( false );
		}

		// A stop freezes the game by setting timeScale to 0 and skips mover movement for this
		// step.
		if(tutorialData.Stop)
		{
			Time.timeScale = 0;			
			tutorialData.Stop = false;
		}
		else
		{
			switch( gameInfo.GameState )
			{
			case GameInfo.GS_State.GS_FEVERINIT:
			case GameInfo.GS_State.GS_FEVER:
			case GameInfo.GS_State.GS_FEVEREND:
				FeverobjMove[0].Move();
				FeverobjMove[1].Move();
				break;
			default:
				objectsMove[0].Move();
				objectsMove[1].Move();
				break;
			}
		}
		
		var tutorialText = Tutorialmanager.OnTutorialText(gameInfo.GameDistance);
		
		// The chasing AI is told to run ahead whenever the current text index equals ChaserStart.
		if(Tutorialmanager.CurTxtIndex == Tutorialmanager.ChaserStart)
		{
			ai_brown.frontRun();
		}
		
		GameObject textObject=null;
		// Sally lines show the cut-in and write into Label_Text; other lines show the touch prompt
		// and write into Touch_Text.
		if( tutorialText.Sally )
		{
			ScreenTouch.SetActive(false);
			SallyCut_IN.SetActive(true);
			textObject=Label_Text;
		}
		else
		{
			ScreenTouch.SetActive(true);
			SallyCut_IN.SetActive(false);
			textObject=Touch_Text;
		}
		
		var text = textObject.GetComponent<UISysFontLabel>();
		
		text.text = tutorialText.txt;
				
		// GS_FEVERINIT and GS_FEVEREND each move the state on immediately, so each branch runs for
		// a single step.
		switch( gameInfo.GameState )
		{
		case GameInfo.GS_State.GS_FEVERINIT:
			FeverobjMove[0].SetActive( true );
			FeverobjMove[1].SetActive( true );
			objectsMove[0].SetActive( false );
			objectsMove[1].SetActive( false );
			
			FrontBackgroud[0].SetActive( false );
			FrontBackgroud[1].SetActive( false );
			
			// The fever branch switches to the fever movers and hides the front background. It
			// rebuilds objects and tiles, starts an 8.5 s bonus timer and starts the boss fever.
			gameInfo.GameState = GameInfo.GS_State.GS_FEVER;
			
			FeverobjMove[0].RecycleList();
			FeverobjMove[1].RecycleList();
			
			DistanceFeverCreateObject( FeverobjMove[0].gameObject, TileLoader.LOAD_POSITION );
			DistanceFeverCreateObject( FeverobjMove[1].gameObject, TileLoader.LOAD_POSITION );
			
			InitMapPosition(FeverobjMove[0], FeverobjMove[1]);

			tileLoader.LoadTileInstance( FeverobjMove[0].transform,0f, gameInfo.MapDistance);
			tileLoader.LoadTileInstance( FeverobjMove[1].transform,0f, gameInfo.MapDistance);
		
			currentTransporter = FeverobjMove[0];
			nextTransporter = FeverobjMove[1];
			
			backgroud.ChangAction();
			
			
			FeverobjMove[0].Game_Start();
			FeverobjMove[1].Game_Start();
			StartCoroutine( DoBonusTime( 8.5f ) );
			
			gameInfo.isActiveBonusTime = true;
			BonusTimeEffect.SetActive(true);
			BonusTimeEffect.GetComponent<BonusTimeUI>().SetVisible(true);
			ai_boss.FeverStart();
			gameInfo.OneHit = false;
			break;
		
		case GameInfo.GS_State.GS_FEVEREND:
			// TempMapMode was saved by FeverInit, so the pre-fever map mode comes back here before
			// the normal movers are rebuilt.
			gameInfo.MapMode = gameInfo.TempMapMode;
			GameSoundBehaviour.Instance.PlayBGM( gameInfo.gameBGM );
			
			fandInOut.FandeInOutStar();
			
			gameInfo.GameState = GameInfo.GS_State.GS_NORMAL;
			gameInfo.player.OnFeverEnd();
			
		
			objectsMove[0].RecycleList();
			objectsMove[1].RecycleList();
			
			FeverobjMove[0].SetActive( false );
			FeverobjMove[1].SetActive( false );
			

			objectsMove[0].SetActive( true );
			objectsMove[1].SetActive( true );
			
			FrontBackgroud[0].SetActive( true );
			FrontBackgroud[1].SetActive( true );
			
			DistanceCreateObject( objectsMove[0].gameObject, TileLoader.LOAD_POSITION );
			DistanceCreateObject( objectsMove[1].gameObject, TileLoader.LOAD_POSITION );
			InitMapPosition(objectsMove[0], objectsMove[1]);

			tileLoader.LoadTileInstance( objectsMove[0].transform,0f, gameInfo.MapDistance);
			tileLoader.LoadTileInstance( objectsMove[1].transform,0f, gameInfo.MapDistance);
			
			// Distance jumps 5000 ahead after fever, so the distance-keyed tutorial steps resume
			// further along.
			gameInfo.GameDistance +=5000;
			
			currentTransporter = objectsMove[0];
			nextTransporter = objectsMove[1];
			backgroud.ChangAction();
			ai_boss.Boss_Die();
			break;
		}
	}
	
	public override void DistanceCreateObject( GameObject Parent, float X )
	{
		var om = Parent.GetComponent<ObjectsMove>();
		DistanceCreateObject0(Parent, objectsMove, om, X,false);
	}
	
	public override void FeverInit()
	{
		// Repeat calls during fever are ignored; otherwise TempMapMode would be overwritten with
		// Map_Fever and the original map mode lost.
		if( gameInfo.GameState == GameInfo.GS_State.GS_FEVER || gameInfo.GameState == GameInfo.GS_State.GS_FEVERINIT )
		{
			return;	
		}
		
		for(int i = 0; i < 5; ++i)
		{
			gameInfo.feverUI[i].SetActive( true );
		}
		gameInfo.MiniGameCnt = 0;
		gameInfo.player.FeverInit();
		// Only the state is set here; the next FixedUpdate performs the mover and background
		// switch.
		gameInfo.GameState = GameInfo.GS_State.GS_FEVERINIT;		
		gameInfo.TempMapMode = gameInfo.MapMode;
		gameInfo.MapMode = VariousData.Map_Mode.Map_Fever;
		gameInfo.FeverActionCnt++;
		fandInOut.FandeInOutStar();
	}
	
	public override void DistanceFeverCreateObject( GameObject Parent, float X )
	{
		var om = Parent.GetComponent<FeverObjMove>();
		DistanceCreateObject0(Parent, FeverobjMove, om, X, true);
	}
	
	public override void InitPhysical()
	{
		// Row 0 of each Rec table is copied into the five live entries; FixedUpdate indexes
		// GameMove by gamespeed.
		gameInfo.GameMove[0] = gameInfo.GameMoveRec[0,0];
		gameInfo.GameMove[1] = gameInfo.GameMoveRec[0,1];
		gameInfo.GameMove[2] = gameInfo.GameMoveRec[0,2];
		gameInfo.GameMove[3] = gameInfo.GameMoveRec[0,3];
		gameInfo.GameMove[4] = gameInfo.GameMoveRec[0,4];
		
		gameInfo.JumpSpeed[0] = gameInfo.JumpSpeedRec[0,0];
		gameInfo.JumpSpeed[1] = gameInfo.JumpSpeedRec[0,1];
		gameInfo.JumpSpeed[2] = gameInfo.JumpSpeedRec[0,2];
		gameInfo.JumpSpeed[3] = gameInfo.JumpSpeedRec[0,3];
		gameInfo.JumpSpeed[4] = gameInfo.JumpSpeedRec[0,4];
		
		gameInfo.Gravity[0] = gameInfo.GravityRec[0,0];
		gameInfo.Gravity[1] = gameInfo.GravityRec[0,1];
		gameInfo.Gravity[2] = gameInfo.GravityRec[0,2];
		gameInfo.Gravity[3] = gameInfo.GravityRec[0,3];
		gameInfo.Gravity[4] = gameInfo.GravityRec[0,4];
	}
}
