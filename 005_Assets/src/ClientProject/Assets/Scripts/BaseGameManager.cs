using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using common.util;

/// <summary>
/// The root of the in-game scene (GameManagerbehaviour, TutorialGameManager): it starts the run, hands out
/// the map's objects and the effects from pools keyed by type id (BaseObject.Obj_Type ints) and takes them
/// back, and moves the map on two transporters that take turns (two more for the bonus-time map).
/// </summary>
public abstract class BaseGameManager : MonoBehaviour
{
	// Effect ids of the effects: each is the int of its BaseObject.Obj_Type, the key of the pools.
	public enum GOBJ_TYPE
	{
		EFFECT_COIN_GET = (int)BaseObject.Obj_Type.OT_Effect_CoinGet,
		EFFECT_MAGNET = (int)BaseObject.Obj_Type.OT_Effect_Magnet,
		EFFECT_MAGNET_ITEM = (int)BaseObject.Obj_Type.OT_Effect_Magnet_Item,
		EFFECT_ITEM_GET = (int)BaseObject.Obj_Type.OT_Effect_Item_Get,
		EFFECT_FIRST = (int)BaseObject.Obj_Type.OT_Effect_First,
		EFFECT_SHIELD = (int)BaseObject.Obj_Type.OT_Effect_Shield,
		EFFECT_SHIELD_BIG = (int)BaseObject.Obj_Type.OT_Effect_Shield_Big,
		EFFECT_UP = (int)BaseObject.Obj_Type.OT_Effect_Up,
		EFFECT_RUNFAST = (int)BaseObject.Obj_Type.OT_Effect_RunFast,
		EFFECT_FLY = (int)BaseObject.Obj_Type.OT_Effect_Fly,
		EFFECT_MINISCORE = (int)BaseObject.Obj_Type.OT_Effect_MiniScore,
		EFFECT_MINIGAME_COIN_GET = (int)BaseObject.Obj_Type.OT_Effect_MiniGameGetCoin,
		EFFECT_GIANT_BIG = (int)BaseObject.Obj_Type.OT_Effect_Giant,
		EFFECT_RUNFAST_CHARACTOR = (int)BaseObject.Obj_Type.OT_Effect_RunFast_Char,
		EFFECT_MAGNET_BIG = (int)BaseObject.Obj_Type.OT_Effect_Magnet_Big,
		EFFECT_MAGNET_BIG_ITEM = (int)BaseObject.Obj_Type.OT_Effect_Magnet_Big_Item,
		EFFECT_BOOST_HP = (int)BaseObject.Obj_Type.OT_Effect_Boost_Hp,
		EFFECT_DASH = (int)BaseObject.Obj_Type.OT_Effect_DASH,
		EFFECT_GET_GOAL = (int)BaseObject.Obj_Type.OT_Effect_Get_Goal,
		EFFECT_DESTROY_SHIELD = (int)BaseObject.Obj_Type.OT_Effect_Destroy_Shield,
		EFFECT_EXP_BAG = (int)BaseObject.Obj_Type.OT_Effect_Exp_Bag,
		EFFECT_SWEAT = (int)BaseObject.Obj_Type.OT_Effect_Sweat,
		EFFECT_HIT_LASER = (int)BaseObject.Obj_Type.OT_Effect_Hit_Laser,
		EFFECT_LASER = (int)BaseObject.Obj_Type.OT_Effect_Laser,
		EFFECT_TORNADO = (int)BaseObject.Obj_Type.OT_Effect_Tornado,
		EFFECT_TORNADO_BIG = (int)BaseObject.Obj_Type.OT_Effect_Tornado_Big,
		EFFECT_GET_PACK = (int)BaseObject.Obj_Type.OT_Effect_Get_Pack,
		EFFECT_HERO_START = (int)BaseObject.Obj_Type.OT_Effect_Hero_Start,
		EFFECT_HP_UP = (int)BaseObject.Obj_Type.OT_Effect_HP_Up,
		EFFECT_JAMES_HERO = (int)BaseObject.Obj_Type.OT_Effect_James_Hero,
		EFFECT_JAMES_LASER_FLOOR = (int)BaseObject.Obj_Type.OT_Effect_James_Laser_Floor,
		EFFECT_JAMES_LASER_HIT = (int)BaseObject.Obj_Type.OT_Effect_James_Lazer_Hit,
		EFFECT_JAMES_DIAMOND = (int)BaseObject.Obj_Type.OT_Effect_James_diamond,
		EFFECT_SALLY_EAGLE_HIT = (int)BaseObject.Obj_Type.OT_Effect_Sally_Eagle_Hit,
		EFFECT_SALLY_MONSTER_ATTACK = (int)BaseObject.Obj_Type.OT_Effect_Sally_Monster_Attack,
		EFFECT_SALLY_SANTA_CAST = (int)BaseObject.Obj_Type.OT_Effect_Sally_Santa_Cast,
		EFFECT_HIT_SHIELD = (int)BaseObject.Obj_Type.OT_Effect_Hit_Shield,
		EFFECT_FURY = (int)BaseObject.Obj_Type.OT_Effect_Fury,
		EFFECT_SALLY_ANGEL_REVIVE = (int)BaseObject.Obj_Type.OT_Effect_Sally_Angel_Revive,
		EFFECT_WARNING = (int)BaseObject.Obj_Type.OT_Effect_Warning
	}

	public static common.log.Logger log = common.log.LogManager.GetLogger(typeof(BaseGameManager));

	private static BaseGameManager instance;

	public static BaseGameManager Instance
	{
		get { return instance; }
	}

	// Scene references.
	public Player player;
	public Pet pet;
	public TileLoader tileLoader;
	public ObjectPool objectPool;

	public bool isTutorial;
	public bool UpdateCk;

	public AbstractMapTransporter currentTransporter;
	public AbstractMapTransporter nextTransporter;

	protected Transform t;
	protected GameInfo gameInfo;
	protected RaceManager raceManager;
	protected InGameUiController inGameUiController;
	protected CommonResource commonResource;
	protected Background backgroud;
	protected FadeInOut fandInOut;

	// Objects given back to the map (BaseObject.ActiveFalse), by type id.
	protected MultiList<int, GameObject> RecycleObjList = new MultiList<int, GameObject>(Enum.GetValues(typeof(BaseObject.Obj_Type)).Length);

	protected ObjectsMove[] objectsMove = new ObjectsMove[2];
	protected FeverObjMove[] FeverobjMove = new FeverObjMove[2];
	protected FrontBackground[] FrontBackgroud = new FrontBackground[2];

	protected GameObject FurthermostStar;
	protected GameObject FurthermostCoin;
	protected GameObject FurthermostObstacle;

	private float checkPointDistance;

	protected void Awake()
	{
		instance = this;
		t = transform;
		gameInfo = GameInfo.GetInstance();
		commonResource = CommonResource.GetInstance();
	}

	protected void OnDestroy()
	{
		if (instance == this)
		{
			instance = null;
		}
	}

	protected abstract void OnEnable();
	protected abstract void OnDisable();

	/// <summary>
	/// Sets the scene up and starts the run: InitBegin, the runner, the pet and the background, InitEnd (which
	/// finds the transporters), the tile loader on the transporters, then ReStart.
	/// </summary>
	public void Init()
	{
		InitBegin();

		gameInfo.objectPool = objectPool;
		inGameUiController = InGameUiController.Instance;
		fandInOut = FadeInOut.Instance;
		backgroud = Background.Instance;
		backgroud.Init();
		player.Init();
		pet.Init();

		InitEnd();

		tileLoader.Init(objectsMove[0].transform, objectsMove[1].transform, FeverobjMove[0].transform, FeverobjMove[1].transform);
		ReStart();
	}

	protected abstract void InitBegin();
	protected abstract void InitEnd();

	public abstract void ReStart();

	/// <summary>
	/// Puts the first map sections on the two transporters and their first tiles on the map.
	/// </summary>
	protected void ReStart0()
	{
		DistanceCreateObject(objectsMove[0].gameObject, TileLoader.LOAD_POSITION);
		DistanceCreateObject(objectsMove[1].gameObject, TileLoader.LOAD_POSITION);
		InitMapPosition(objectsMove[0], objectsMove[1]);

		tileLoader.LoadTileInstance(objectsMove[0].transform, 0f, gameInfo.MapDistance);
		tileLoader.LoadTileInstance(objectsMove[1].transform, 0f, gameInfo.MapDistance);
		gameInfo.SetCheckPoint(checkPointDistance);
	}

	public abstract void FeverInit();
	public abstract void InitPhysical();

	/// <summary>
	/// A transporter went round (AbstractMapTransporter.ResetPosition): the next check point follows the map.
	/// </summary>
	public void InitDistance()
	{
		float distance = tileLoader.GetCheckPointDistance(nextTransporter);
		if (distance != checkPointDistance)
		{
			checkPointDistance = distance;
			gameInfo.SetCheckPoint(distance);
		}
	}

	/// <summary>
	/// Puts the tiles of both transporters on the map as they come in sight.
	/// </summary>
	protected void LoadTile()
	{
		if (currentTransporter == null)
		{
			return;
		}

		tileLoader.LoadTileInstance(currentTransporter.transform, 0f, TileLoader.LOAD_POSITION);
		tileLoader.LoadTileInstance(nextTransporter.transform, 0f, TileLoader.LOAD_POSITION);
	}

	/// <summary>
	/// The first transporter at the start of the screen, the second right after its section.
	/// </summary>
	protected void InitMapPosition(AbstractMapTransporter first, AbstractMapTransporter second)
	{
		currentTransporter = first;
		nextTransporter = second;

		Vector3 pos = first.transform.position;
		pos.x = 0f;
		first.transform.position = pos;

		pos = second.transform.position;
		pos.x = first.tileWidth;
		second.transform.position = pos;

		checkPointDistance = tileLoader.GetCheckPointDistance(second);
	}

	/// <summary>
	/// Shows the bonus-time (fever) transporters instead of the map's, or back.
	/// </summary>
	protected void SwitchTransporter(bool fever)
	{
		for (int i = 0; i < 2; i++)
		{
			objectsMove[i].SetActive(!fever);
			FeverobjMove[i].SetActive(fever);
		}
	}

	/// <summary>
	/// The bonus time lasts the given seconds, then it ends (GS_FEVEREND, which Update turns back to the map).
	/// </summary>
	protected IEnumerator DoBonusTime(float time)
	{
		yield return new WaitForSeconds(time);

		if (gameInfo.GameState != GameInfo.GS_State.GS_FEVER)
		{
			yield break;
		}

		gameInfo.isActiveBonusTime = false;
		if (raceManager != null)
		{
			raceManager.FeverEnd();
		}
		gameInfo.GameState = GameInfo.GS_State.GS_FEVEREND;
	}

	public abstract void RecycleAdd(int type, GameObject obj);
	public abstract void DespawnPoolType(int type, GameObject obj);
	public abstract GameObject GetGameObject(int type);
	public abstract GameObject GetPoolType(int type);

	public abstract GameObject OnGameObject(int type, BaseObject obj);
	public abstract GameObject OnGameObject(int type, GameObject obj);
	public abstract GameObject OnGameObject(int type, Vector3 Postion, Vector3 Rotation, Vector3 Scale);
	public abstract GameObject OnGameObject(int type, Vector3 Postion, Vector3 Rotation, Vector3 Scale, int groupID, int groupCnt);
	public abstract GameObject OnGameObject(int type, Vector3 Postion, Quaternion quaternion, Vector3 Scale);
	public abstract GameObject OnGameObject(int type, Vector3 Postion, Quaternion quaternion, Vector3 Scale, int groupID, int groupCnt);

	public abstract GameObject OnGameEffect(int type);
	public abstract GameObject OnGameEffect(int type, Vector3 Pos);

	/// <summary>
	/// Whether OnGameObject places the object at the given (world) position.
	/// </summary>
	protected virtual bool NotLocalPosionCheck(int type)
	{
		return true;
	}

	public abstract void DistanceCreateObject(GameObject Parent, float X);
	public abstract void DistanceFeverCreateObject(GameObject Parent, float X);

	/// <summary>
	/// Loads the next map section (or bonus-time section) onto a transporter and keeps its id and width there.
	/// </summary>
	protected void DistanceCreateObject0(GameObject Parent, AbstractMapTransporter[] transporters, AbstractMapTransporter transporter, float X, bool fever)
	{
		if (transporter == null)
		{
			transporter = Array.Find(transporters, each => each.gameObject == Parent);
		}

		TileGroup tileGroup = fever ? tileLoader.LoadFever(Parent.transform, X) : tileLoader.LoadMap(Parent.transform, X, isTutorial);
		transporter.mapID = tileGroup.tileID;
		transporter.tileWidth = tileGroup.width;
	}

	// What a pet aims its skill at; the map manager knows the furthest star, coin and obstacle.
	public virtual BaseObject GetPetTargetObj(ABILITYTYPE key)
	{
		return null;
	}

	public virtual Vector3 GetPetTargetPostion(ABILITYTYPE key)
	{
		return Vector3.zero;
	}
}
