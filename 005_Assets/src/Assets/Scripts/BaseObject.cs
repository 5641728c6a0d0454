/*
 * Shared base for pooled game objects, plus extension methods that sort object types into groups.
 * Init runs once, caching the transform and the GameInfo, BaseGameManager and RaceManager
 * singletons, and ReStart runs each time the object is reused. FixedUpdate drives OnRemoveObject,
 * the per-step hook subclasses use for movement and removal. ActiveFalse hands the GameObject to
 * the manager's recycle list under TypeObj and tells an optional dispose listener. LateUpdate
 * calls ActiveFalse itself once the object scrolls left of disposePosition.
 */
using UnityEngine;
using System;
using LitJson;
using common.log;

/// <summary>
/// Coin and candy checks scan the fixed arrays below, so adding a type to either group means adding
/// it to the array.
/// </summary>
public static class Obj_TypeMethod
{
	public static BaseObject.Obj_Type[] COINS = {BaseObject.Obj_Type.OT_GoldCoin, BaseObject.Obj_Type.OT_SilverCoin, BaseObject.Obj_Type.OT_BronzeCoin, BaseObject.Obj_Type.OT_HighCoin};
	public static BaseObject.Obj_Type[] CANDY = { BaseObject.Obj_Type.OT_Candy, BaseObject.Obj_Type.OT_SpecCandy1, BaseObject.Obj_Type.OT_SpecCandy2, BaseObject.Obj_Type.OT_BigSpecCandy1, BaseObject.Obj_Type.OT_BigSpecCandy2 };
	/// <summary>
	/// Linear scan over four entries; big coin types such as OT_BigGoldCoin are not listed and
	/// return false.
	/// </summary>
	public static bool IsCoin(this BaseObject.Obj_Type type)
	{
		foreach(BaseObject.Obj_Type each in COINS) {
			if(each == type) return true;
		}
		return false;
	}
	
	/// <summary>
	/// Covers the plain, special and big special candies; later pool ids such as OT_SpCandy1 are
	/// not listed and return false.
	/// </summary>
	public static bool IsCandy( this BaseObject.Obj_Type type)
	{
		foreach( BaseObject.Obj_Type each in CANDY )
		{
			if(each == type) return true;
		}
		return false;
	}
	
	/// <summary>
	/// Bird and bullet obstacles are the only types counted as triggers.
	/// </summary>
	public static bool IsTrigger(this BaseObject.Obj_Type type)
	{
		return type == BaseObject.Obj_Type.OT_BirdObstacle || type == BaseObject.Obj_Type.OT_BulletObstacle;
	}
	
	/// <summary>
	/// True only for the five fever letter pickups, OT_FEVER_0F to OT_FEVER_4R.
	/// </summary>
	public static bool IsFever(this BaseObject.Obj_Type type){
		return
			type == BaseObject.Obj_Type.OT_FEVER_0F
			|| type == BaseObject.Obj_Type.OT_FEVER_1E
			|| type == BaseObject.Obj_Type.OT_FEVER_2V
			|| type == BaseObject.Obj_Type.OT_FEVER_3E
			|| type == BaseObject.Obj_Type.OT_FEVER_4R;
	}
}

public class BaseObject : MonoBehaviour 
{
	public static Logger log = LogManager.GetLogger(typeof(BaseObject));
	
	// 状态
	protected Obj_State State;
	/// <summary>
	/// Obj_Type stored as an int. Subclass constructors set it and ActiveFalse uses it as the
	/// recycle key, so a wrong value files the object under another type.
	/// </summary>
	protected int TypeObj;

	/// <summary>
	/// OS_NONE and OS_MOVE are pinned to 0 and 1, and the rest follow in order, so inserting a
	/// member shifts every later value.
	/// </summary>
	public enum Obj_State
	{
		OS_NONE = 0,
		OS_MOVE = 1,
		OS_MOVEEND,
		
		OS_RUNAWAY,
		
		OS_JUMP,
		OS_JUMP1,
		
		OS_Spring,
		OS_TRAMPLEJUMP,
		
		OS_FEVER,
		
		OS_FLY,
		OS_LAND,

		OS_DIE,
		OS_DIE2,
		OS_DIE3,
		
		OS_SALVAGEDPET,
		
		OS_Trigger,
		OS_JAMES_HERO
	};
	
	/// <summary>
	/// Members are numbered in order from OT_Player = 0, with None at -1. These ints are what
	/// SetType, TypeObj and RecycleAdd pass around, so inserting a member renumbers every later
	/// type.
	/// </summary>
	public enum Obj_Type
	{
		None = -1,
		OT_Player= 0,
		OT_Pet,
		OT_GoldCoin,
		OT_SilverCoin,
		OT_BronzeCoin,
		OT_HighCoin,
		OT_FEVER_0F,
		OT_FEVER_1E,
		OT_FEVER_2V,
		OT_FEVER_3E,
		OT_FEVER_4R,
		OT_Giant,
		OT_Magnet,
		OT_CoinUpgrade,
		OT_StarUpgrade,
		OT_RunFast,
		OT_RandomBonus,
		OT_RandomItem,
		OT_TimeBonus,
		OT_AIRFloorFront,
		OT_AIRFloorBack,
		OT_AIRFloor,
		OT_AIRFloorOne120,
		OT_AIRFloorRand,
		OT_Trashcan,
		OT_RoadCone,
		OT_Dog,
		OT_Fireplug,
		OT_SkyObstacle,
		OT_UpSmallObstacle,
		OT_UpBigObstacle,
		OT_Floor_Down,
		OT_FloorFront,
		OT_FloorBack,
		OT_Floor,
		OT_FloorBack1,
		OT_FloorOne120,
		OT_FloorOne100,
		OT_FloorRand,
		OT_ChaseMode_ON,
		OT_StartFlag,
		OT_DashItem,
		OT_BonusItem,
		OT_Candy,
		OT_SpecCandy1,
		OT_SpecCandy2,
		OT_BigSpecCandy1,
		OT_BigSpecCandy2,
		OT_Floor_Up,
		OT_FloorAir_Down,
		OT_FloorAir_Up,
		OT_Backgroud,
		OT_BigObstacle,
		OT_BirdObstacle,
		OT_BulletObstacle,
		OT_SpringObstacle,
		OT_CloudObstacle,
		OT_BigSilverCoin,
		OT_BigHighCoin,
		OT_BigGoldCoin,
		OT_BigBronezeCoin,
		OT_BallCtrl,
		OT_Diamond,
		
		OT_PLAYJUMP_S,
		OT_PLAYJUMP_F,
		OT_PLAYJUMP_2,
		
		OT_Effect_hit,
		OT_Effect_hit_Big,
		OT_Effect_hit_02,
		OT_Effect_hit_03,
		OT_Effect_hit_05,
		OT_Effect_CoinGet,
		OT_Effect_Magnet,
		OT_Effect_Magnet_Item,
		OT_Effect_Wind_01,
		OT_Effect_Wind_02,
		OT_Effect_Item_Get,
		OT_Effect_First,
		OT_Effect_bg_dot,
		OT_Effect_Shield,
		OT_Effect_Shield_Big,
		OT_Effect_Item_Create,
		OT_Effect_Up,
		OT_Effect_WaterSplash,
		OT_Effect_RunFast,
		OT_Effect_Fly,
		OT_Effect_MiniScore,
		OT_Effect_MiniGameGetCoin,
		OT_Effect_Giant,
		OT_Effect_RunFast_Char,
		OT_Effect_Magnet_Big,
		OT_Effect_Magnet_Big_Item,
		OT_Effect_Boost_Hp,
		OT_Effect_MOVE,
		OT_Effect_DASH,
		OT_Effect_Get_Goal,
		OT_Effect_Destroy_Shield,
		OT_Effect_Exp_Bag,
		OT_Effect_Sweat,
		OT_Effect_Hit_Laser,
		OT_Effect_Laser,
		OT_Effect_Tornado,
		OT_Effect_Tornado_Big,
		OT_Effect_Get_Pack,
		OT_Effect_Hero_Start,
		OT_Effect_HP_Up,
		OT_Effect_James_Laser_Dem,
		OT_Effect_James_Hero,
		OT_Effect_James_Laser_Floor,
		OT_Effect_James_Lazer_Hit,
		OT_Effect_James_diamond,
		
		OT_Effect_Sally_Alien,
		OT_Effect_Sally_Angel,
		OT_Effect_Sally_Bubble,
		OT_Effect_Sally_Cat,
		OT_Effect_Sally_Devil,
		OT_Effect_Sally_Eagle,
		OT_Effect_Sally_Ghost,
		OT_Effect_Sally_Monster,
		OT_Effect_Sally_Newyear,
		OT_Effect_Sally_Eagle_Hit,
		OT_Effect_Sally_Monster_Attack,
		OT_Effect_Sally_Santa_Cast,
		OT_Effect_Hit_Shield,

		OT_Effect_Fury,

		OT_Effect_Sally_Angel_Revive,

		OT_Effect_Warning,
		
		OT_Checkpoint,
		
		OT_AI_Brown,
		OT_AI_Cony,
		OT_AI_James,
		OT_AI_Moon,
		OT_AI_Extra,
		
		OT_StarGroup,
		OT_CoinGroup,
		OT_ObstaclesGroup,
		/// <summary>
		/// OT_Total is not the last member: the pool ids after it have larger values.
		/// </summary>
		OT_Total,

		// Pool ids that only GameManagerbehaviour, TutorialGameManager and the James hero collision ask for
		// (CommonResource.Obj and GameInfo.SoundPalyCheck have a slot for each id). Kept in runs: random items OT_Star..OT_SpCandy2,
		// random bonuses OT_MoreCandy..OT_Frog, effects drawn once at start OT_Cliff_Revival..OT_Dot3.
		OT_Star,
		OT_WingItem,
		OT_SetBonusTime,
		OT_Pizza,
		OT_SpCandy1,
		OT_SpCandy2,
		OT_MoreCandy,
		OT_GiantCandy,
		OT_MiniCandy,
		OT_Frog,
		OT_Cliff_Revival,
		OT_AttackUp,
		OT_Effect_BossAttack,
		OT_Effect_BossFever_Pang,
		OT_Effect_BossFever_Pang2,
		OT_Effect_ChangWhite,
		OT_Effect_CloudDown,
		OT_Effect_Eat,
		OT_Effect_EatCandy_Bronze,
		OT_Effect_EatCandy_Silver,
		OT_Effect_FeverFlame,
		OT_Effect_FeverFlameW,
		OT_Effect_Hero,
		OT_Effect_Hero2,
		OT_Effect_Hero3,
		OT_Effect_Hero4,
		OT_Effect_Laser2,
		OT_Effect_LastEat,
		OT_Effect_MyCandy,
		OT_Effect_NoObs,
		OT_Effect_Revival,
		OT_Effect_StarCoin,
		OT_Effect_StarEat,
		OT_Effect_TimeItem,
		OT_Effect_Wing90,
		OT_Effect_Wing91,
		OT_Fire_Effect,
		OT_Warp_Effect,
		OT_Tutorial_Warp_Effect,
		OT_GiProtest_Effect_CrashUnit1,
		OT_GiProtest_Effect_CrashUnit_Charge,
		OT_Dot1,
		OT_Dot3,
		OT_User_Text,
		OT_Fever,
		OT_FeverCandy,
		OT_RedJewel,
		OT_SpCoin,
		OT_Bomb,
		OT_BigCandy,
		OT_SmallCandy,
		OT_ETCCandy,
		OT_DownBigCandy,
		OT_DownBigObstacle,
		OT_DownSmallObstacle,
		OT_Floor1,
		OT_Floor1_D,
		OT_Floor2,
		OT_Floor2_D,
		OT_Hodle,
		OT_BronzeCandy,
		OT_BronzeCoinMagnet,
		OT_HighCandyMagnet
	};
	
	protected GameInfo gameInfo;
	protected BaseGameManager gameManagerbehaviour;
	protected RaceManager racemanager;
	
	protected Vector3 tempPostion;
	
	/// <summary>
	/// Cached in Init; ActiveFalse and LateUpdate read it, so Init must run before either.
	/// </summary>
	public Transform t;

    public int groupID;
	public int groupTotalCnt;

	/// <summary>
	/// Makes LateUpdate skip one frame before its first position check. It is cleared on disposal,
	/// so the next use waits a frame again.
	/// </summary>
	private bool lateDispose;
	/// <summary>
	/// World x threshold; once t.position.x drops below it, LateUpdate recycles the object.
	/// </summary>
	public float disposePosition;
	public DisposeListener disposeListener;
	
	public virtual void Init()
	{
		t = transform;
		
		gameInfo = GameInfo.GetInstance();
		gameManagerbehaviour = BaseGameManager.Instance;
		racemanager = RaceManager.Instance;
	}
	
	public virtual void ReStart()
	{
	}

	public virtual void FixedUpdate()
	{
		OnRemoveObject();
	}
	
	/// <summary>
	/// Recycles only in OS_Trigger; any other state does nothing.
	/// </summary>
	protected virtual void TriggerAction()
	{
		if(State_vaule == Obj_State.OS_Trigger)
			ActiveFalse();
	}
	
	/// <summary>
	/// Activating also re-enables the component in case it was disabled; deactivating leaves
	/// enabled as it was.
	/// </summary>
	public void SetActive(bool active)
	{
		gameObject.SetActive(active);
		if (active)
		{
			enabled = true;
		}
	}
	
	public virtual void OnRemoveObject()
	{
	}

	public void SetType(int type)
	{
		TypeObj = type;
	}

	/// <summary>
	/// Hides object.GetType with an int return, so a call through a BaseObject reference yields the
	/// type id, not the runtime Type.
	/// </summary>
	public int GetType()
	{
		return TypeObj;	
	}
	
	public bool GetActive()
	{
		return gameObject.activeSelf;
	}

	/// <summary>
	/// Looks up the manager if Init has not cached it. The object is filed under TypeObj first, and
	/// then the listener, if any, gets its transform.
	/// </summary>
	public virtual void ActiveFalse()
	{
		if(gameManagerbehaviour == null)
		{
			gameManagerbehaviour = BaseGameManager.Instance;	
		}
		gameManagerbehaviour.RecycleAdd( TypeObj, gameObject);
		if (disposeListener != null) {
			disposeListener.OnDispose(t);
		}
	}

	/// <summary>
	/// Virtual so subclasses can act on state changes; the base version only reads and writes
	/// State.
	/// </summary>
	public virtual Obj_State State_vaule
	{
		get {return State;}
		set {State = value;}
	}
	
	public virtual void Move()
	{
	}
	
	protected virtual void Action( Vector3 Postion )
	{
	}
	
	protected virtual void CharAbilitySetting()
	{
	}
	
	/// <summary>
	/// With a listener set, the first call only sets lateDispose and returns, which also skips
	/// OnLateUpdate that frame. Later frames recycle once x is below disposePosition, for example x
	/// -210 against -200. Without a listener, only OnLateUpdate runs.
	/// </summary>
	private void LateUpdate()
	{
		if(disposeListener != null)
		{
			if (!lateDispose)
			{
				lateDispose = true;
				return;
			}
			if(t.position.x < disposePosition)
			{
				lateDispose = false;
				ActiveFalse();	
			}
		}
		OnLateUpdate();
	}
	
	protected virtual void OnLateUpdate() { }
	
	/// <summary>
	/// Writes a debug line only; the colliding GameObject is not used.
	/// </summary>
	public void OnParticleCollision (GameObject Obj) {
		Debug.Log("\tOnParticleCollision");
	}
}
