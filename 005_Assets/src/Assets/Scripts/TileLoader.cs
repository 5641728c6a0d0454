/*
 * Feeds level tiles into play by queuing map prefabs and spawning their tiles only as they scroll
 * near. Init orders each prefab's TileInfo children by x. LoadMap and LoadFever dequeue a prefab,
 * refilling a queue with one random pick per TileMapInfo when it runs dry, and record every tile
 * as a pending InstanceInfo under its root. LoadTileInstance then spawns pending tiles through
 * Set, which fetches objects from BaseGameManager and configures them in SetObject. Fever maps use
 * a separate queue, and the first normal load after a fever puts feverEndMap and the last normal
 * map back at the queue front.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

using common.log;

using Obj_Type = BaseObject.Obj_Type;

public class TileLoader : MonoBehaviour, DisposeListener {
	/// <summary>
	/// Assigned to every spawned BaseObject's disposePosition in SetObject.
	/// </summary>
	public const float DISPOSE_POSITION = -300f;
	
	[SerializeField]
	public int randomBegin = 0;
	[SerializeField]
	public int randomEnd = 0;
	[SerializeField]
	public GameObject feverEndMap = null;
	[SerializeField]
	public int randomSectionBegin = 0;
	[SerializeField]
	public int randomSectionEnd = 0;
	
	/// <summary>
	/// Last normal map dequeued by the public LoadMap; after a fever it is reinserted at the queue
	/// front so that map plays again.
	/// </summary>
	private  GameObject reservedMap = null;
	/// <summary>
	/// True from LoadFever until the next public LoadMap; it makes GetCheckPointDistance skip the
	/// queue scan and LoadMap restore the normal queue.
	/// </summary>
	private  bool isCalledFever = false;
	/// <summary>
	/// Sum of the widths of loaded normal maps; fever maps are not counted, and the reserved map's
	/// width is taken back when it is requeued after a fever.
	/// </summary>
	private  float distance = 0;
	/// <summary>
	/// Set once the normal queue first runs empty; from then on InitMap refills only from the
	/// randomSectionBegin to randomSectionEnd range.
	/// </summary>
	private  bool beginIteration = false;
	
	/// <summary>
	/// After each Set that spawns something, at most one of these three holds the object just
	/// spawned, chosen by its type; the others are null.
	/// </summary>
	public GameObject FurthermostCoin;
	public GameObject FurthermostStar;
	public GameObject FurthermostObstacle;
	
	/// <summary>
	/// Reset by every map load, so RaceAction fires at most once per loaded map.
	/// </summary>
	private bool raceActionOn = false;
	
	private List<UnityEngine.GameObject> mapQueue = new List<UnityEngine.GameObject>();
	private List<UnityEngine.GameObject> feverMapQueue = new List<UnityEngine.GameObject>();

	[SerializeField]
	public List<TileMapInfo> mapList = new List<TileMapInfo>();
	
	[SerializeField]
	public List<TileMapInfo> feverMapList = new List<TileMapInfo>();
	
	[SerializeField]
	public List<TileMapInfo> tutorialMapList = new List<TileMapInfo>();
	
	public static readonly string CHECK_POINT = "checkpoint";
	
	public static common.log.Logger log =  common.log.LogManager.GetLogger(typeof(BootStrapBehaviour));
	
	/// <summary>
	/// For each root transform given to Init, the tiles waiting to be spawned, kept in ascending x
	/// order so LoadTileInstance can stop at the first one not yet reached.
	/// </summary>
	private Dictionary<UnityEngine.Transform, List<InstanceInfo>> instanceInfoMap = new Dictionary<UnityEngine.Transform, List<InstanceInfo>>();
	
	public static readonly float LOAD_POSITION = 1100.0f;
	
	/// <summary>
	/// Snapshot of one tile taken when its map is loaded and replayed later by Set or OnTrigger.
	/// </summary>
	private struct InstanceInfo {
		public BaseObject.Obj_Type tileType;
		public int tileGroupID;
		public int tileSize;
		public Vector3 position;
		public Vector3 localPos;
		public Vector3 scale;
		public Quaternion rotation;
		public UnityEngine.Transform parent;
		public string mapName;
		
		public InstanceInfo(BaseObject.Obj_Type tileType, int tileGroupID, int tileSize, Vector3 position, Vector3 localPos, Vector3 scale, Quaternion rotation, UnityEngine.Transform parent0, string mapName) {
			this.tileType = tileType;
			this.tileGroupID = tileGroupID;
			this.tileSize = tileSize;
			this.position = position;
			this.localPos = localPos;
			this.scale = scale;
			this.rotation = rotation;
			this.parent = parent0;
			this.mapName = mapName;
		}
		
		/// <summary>
		/// Recorded x plus the root's current x, so the value follows the root as it moves.
		/// Example: recorded 50 with the root at -30 gives 20.
		/// </summary>
		public float GetCurrentPosition() {
			return parent.position.x + position.x;
		}
	}
	
	/// <summary>
	/// Object names checked before the enum-name lookup in Instantiate0; several names share one
	/// type, so each star name, for example, spawns OT_Candy.
	/// </summary>
	public static Dictionary<string, BaseObject.Obj_Type> prefabNameMap = new Dictionary<string, BaseObject.Obj_Type>(){
		{"@BronzeCoin", Obj_Type.OT_BronzeCoin },
 		{"@GoldCoin", Obj_Type.OT_GoldCoin },
		{"@SilverCoin", Obj_Type.OT_SilverCoin },
 		{"@HighCoin", Obj_Type.OT_HighCoin },
		{"@StarUpgradeItem", Obj_Type.OT_StarUpgrade },
		{"@CoinUpgradeItem", Obj_Type.OT_CoinUpgrade },
		{"@BONUS", BaseObject.Obj_Type.OT_BonusItem },
		{"@BonusItem", BaseObject.Obj_Type.OT_BonusItem },
		{"@Dash_S", BaseObject.Obj_Type.OT_DashItem },
		{"@GiantItem", BaseObject.Obj_Type.OT_Giant },
		{"@Dash", BaseObject.Obj_Type.OT_RunFast },
		{"@Checkpoint", BaseObject.Obj_Type.OT_Checkpoint },
		{"floor", BaseObject.Obj_Type.OT_Floor },
		{"Floor", BaseObject.Obj_Type.OT_Floor },
		{"FloorAir", BaseObject.Obj_Type.OT_AIRFloor },
		{"FloorAirBack", BaseObject.Obj_Type.OT_AIRFloorBack },
		{"FloorAirFront", BaseObject.Obj_Type.OT_AIRFloorFront },
		{"FloorAirOne120", BaseObject.Obj_Type.OT_AIRFloorOne120 },
		{"FloorAirRand", BaseObject.Obj_Type.OT_AIRFloorRand },
		{"FloorBack", BaseObject.Obj_Type.OT_FloorBack },
		{"FloorBack1", BaseObject.Obj_Type.OT_FloorBack1 },
		{"FloorFront", BaseObject.Obj_Type.OT_FloorFront },
		{"FloorOne100", BaseObject.Obj_Type.OT_FloorOne100 },
		{"FloorOne120", BaseObject.Obj_Type.OT_FloorOne120 },
		{"FloorRand", BaseObject.Obj_Type.OT_FloorRand },
		{"Candy", BaseObject.Obj_Type.OT_Candy },
		{"@GoldStar", BaseObject.Obj_Type.OT_Candy },
		{"@SilverStar", BaseObject.Obj_Type.OT_Candy },
		{"@BronzeStar", BaseObject.Obj_Type.OT_Candy },
		{"@HighStar", BaseObject.Obj_Type.OT_Candy },
		{"@DownObstacle", BaseObject.Obj_Type.OT_Floor_Down },
		{"@FEVER_0F", BaseObject.Obj_Type.OT_FEVER_0F },
		{"@FEVER_1E", BaseObject.Obj_Type.OT_FEVER_1E },
		{"@FEVER_2V", BaseObject.Obj_Type.OT_FEVER_2V },
		{"@FEVER_3E", BaseObject.Obj_Type.OT_FEVER_3E },
		{"@FEVER_4R", BaseObject.Obj_Type.OT_FEVER_4R },
		{"@TimeItem", BaseObject.Obj_Type.OT_TimeBonus},
		{"@MagnetItem", BaseObject.Obj_Type.OT_Magnet},
		{"@CloudeObstacle", BaseObject.Obj_Type.OT_AIRFloor },
		{"@TrashCanObstacle", BaseObject.Obj_Type.OT_Trashcan },
		{"@CornRedObstacle", BaseObject.Obj_Type.OT_RoadCone },
		{"@PoliceDogGenerator", BaseObject.Obj_Type.OT_Dog },
		{"@FireplugObstacle", BaseObject.Obj_Type.OT_Fireplug },
		{"@obstacles", BaseObject.Obj_Type.OT_ObstaclesGroup },
		{"@ChaseMode_ON", BaseObject.Obj_Type.OT_ChaseMode_ON},
		{"StartFlag", BaseObject.Obj_Type.OT_StartFlag},
		{"@SkyObstacle", BaseObject.Obj_Type.OT_SkyObstacle},
		{"@UpSmallObstacle", BaseObject.Obj_Type.OT_UpSmallObstacle},
		{"@UpBigObstacle", BaseObject.Obj_Type.OT_UpBigObstacle},
		{"@Floor_Down", BaseObject.Obj_Type.OT_Floor_Down},
		{"@RandomBonus", BaseObject.Obj_Type.OT_RandomItem},
		{"@RandomItem", BaseObject.Obj_Type.OT_RandomBonus},
	};
	
	public void LoadAsset () {
		StartCoroutine (LoadAsset0 ());
	}
	
	/// <summary>
	/// Loads the bundle at dataPath/asset and replaces only mapList with the bundle's TileMapData
	/// list; on error the message is just logged and mapList stays as it was. LoadAsset returns
	/// before this finishes.
	/// </summary>
	private IEnumerator LoadAsset0() {
		using (WWW www = new WWW ("file://" + Application.dataPath + "/asset")) {
			yield return www;
			if (www.error == null) {
				var assetBundle = www.assetBundle;
				TileMapData tileMapData = assetBundle.mainAsset as TileMapData;
				mapList = tileMapData.mapList;
				// Unload the AssetBundles compressed contents to conserve memory
				assetBundle.Unload (false);
			} else {
				log.Debug(www.error);
			}
		}		
	}
	
	/// <summary>
	/// Must run before any map load. It builds the static name-to-type table once, resets pending
	/// tiles with one empty list per root (a repeated root throws), and sorts the tiles of every
	/// configured map prefab and of feverEndMap.
	/// </summary>
	public void Init(params UnityEngine.Transform[] transArray) {
		if (objTypeMap == null) {
			objTypeMap = new Dictionary<string, Obj_Type>();
			foreach (object eachType in Enum.GetValues(typeof(Obj_Type))) {
				objTypeMap.Add(eachType.ToString(), (Obj_Type)eachType);
			}
		}
		instanceInfoMap.Clear();
		foreach (Transform trans in transArray) {
			instanceInfoMap.Add(trans, new List<InstanceInfo>());
		}
		InitializeTileMap(mapList);
		InitializeTileMap(feverMapList);
		InitializeTileMap(tutorialMapList);
		InitializeTileOrder(feverEndMap);
	}
	
	
	/// <summary>
	/// Refills the queue with one randomly chosen prefab per TileMapInfo, in list order; each info
	/// needs at least one map, or indexing maps[0] throws.
	/// </summary>
	private void InitMap0(List<TileMapInfo> list, List<GameObject> queue) {
		queue.Clear();
		System.Random random = new System.Random();
		foreach (TileMapInfo info in list) {
			
			int randomValue = random.Next(info.maps.Count);
			queue.Add(info.maps[randomValue]);
		}
	}
	
	private List<TileMapInfo> tempMapList = new List<TileMapInfo>();
	
	private void InitMap() {
		tempMapList.Clear();
		// Before the first exhaustion every section is used; afterwards only the configured range,
		// with randomSectionEnd inclusive and capped at the list end. Example: begin 3, end 5 and
		// 10 maps gives sections 3, 4 and 5; end 20 gives 3 to 9.
		int mapBegin = beginIteration ? randomSectionBegin : 0;
		int mapEnd = beginIteration ? Mathf.Min(randomSectionEnd + 1, mapList.Count) : mapList.Count;
			for (int i = mapBegin; i < mapEnd; i++) {
				tempMapList.Add(mapList[i]);
			}
		InitMap0(tempMapList, mapQueue);
	}
	
	private void InitFever() {
		InitMap0(feverMapList, feverMapQueue);
	}
	
	private void InitTutorialMap() {
		InitMap0(tutorialMapList, mapQueue);
	}
	
	/// <summary>
	/// Removes and returns the front entry; an empty queue throws, so callers refill first.
	/// </summary>
	private UnityEngine.GameObject Dequeue(List<UnityEngine.GameObject> queue) {
		UnityEngine.GameObject map = queue[0];
		queue.RemoveAt(0);
		return map;
	}
	
	private UnityEngine.GameObject DequeueMap(bool isTutorial) {
		if (mapQueue.Count == 0) {
			if(isTutorial) {
				InitTutorialMap();
			} else {
				InitMap();	
			}
		}
		return Dequeue(mapQueue);
	}
	
	private UnityEngine.GameObject DequeueFever() {
		if (feverMapQueue.Count == 0) {
			InitFever();
		}
		return Dequeue(feverMapQueue);
	}
	
	/// <summary>
	/// Records the prefab's tiles as pending instances under mRoot instead of spawning them now;
	/// only non-fever maps add to distance.
	/// </summary>
	private TileGroup LoadMap(UnityEngine.GameObject p, UnityEngine.Transform mRoot, bool isFever) {
		raceActionOn = false;
		
		TileGroup tileGroup = p.GetComponent<TileGroup>();

		Instantiate0(p, mRoot, tileGroup);
		
		if (!isFever) {
			distance += tileGroup.width;
		}
		
		return tileGroup;
	}
	

	/// <summary>
	/// Distance to the next checkpoint: the loaded distance plus the queued map widths up to and
	/// including the first map whose tileID contains "checkpoint", or all queued maps if none does.
	/// Example: distance 500 and queued widths 100, 80 (checkpoint), 60 give 680. During a fever,
	/// or when the next transporter is itself a checkpoint, the result is just distance.
	/// </summary>
	public float GetCheckPointDistance(AbstractMapTransporter nextTransporter) {
		float result = distance;
		if (!nextTransporter.mapID.Contains(CHECK_POINT) && !isCalledFever) {
			foreach (GameObject map in mapQueue) {
				TileGroup tileGroup = map.GetComponent<TileGroup>();
				result += tileGroup.width;
				if (tileGroup.tileID.Contains(CHECK_POINT)) {
					break;
				}
			}
		}
		return result;
	}

	
	
	public TileGroup LoadMap(UnityEngine.Transform mRoot, float loadPosition0, bool isTutorial) {
		// First normal load after a fever: the last normal map is requeued behind feverEndMap, so
		// feverEndMap loads now and that map loads next. Its width is subtracted because it is
		// added again when it reloads, and GameInfo receives the corrected distance and
		// feverEndMap's width.
		if (isCalledFever) {
			
			TileGroup tileGroup = reservedMap.GetComponent<TileGroup>();
			
			float width = tileGroup.width;
			distance -= width;
			
			float checkPointFever = feverEndMap.GetComponent<TileGroup>().width;
			
			mapQueue.Insert(0, reservedMap);
			mapQueue.Insert(0, feverEndMap);
			
			GameInfo.GetInstance().GameDistance = distance;
			GameInfo.GetInstance().SetCheckPointFever(checkPointFever);
		}
		
		GameObject nextMap = DequeueMap(isTutorial);
		
		if (mapQueue.Count == 0) {
			beginIteration = true;
		}
		
		reservedMap = nextMap;
		
		isCalledFever = false;
		return LoadMap(nextMap, mRoot, false);
	}
	
	/// <summary>
	/// Only the first fever load drops the pending normal-map tiles on every root; later
	/// consecutive fever loads keep the earlier fever tiles.
	/// </summary>
	public TileGroup LoadFever(UnityEngine.Transform mRoot, float loadPosition0) {
		if(!isCalledFever) {
			foreach (List<InstanceInfo> list in instanceInfoMap.Values) {
				list.Clear();
			}
		}
		isCalledFever = true;
		
		GameObject nextMap = DequeueFever();
		return LoadMap(nextMap, mRoot, true);
	}
	
	private int CompareLoadTile(InstanceInfo info0, InstanceInfo info1) {
		return info0.GetCurrentPosition() < info1.GetCurrentPosition() ? -1 : 1;
	}
	
	/// <summary>
	/// Trigger tiles spawn as projectiles placed according to the player's current x and the map's
	/// scroll speed.
	/// </summary>
	private void OnTrigger(InstanceInfo instanceInfo) {
		Vector3 curPosition = Player.Instance.transform.position;
		float mapFlowSpeed = BaseGameManager.Instance.nextTransporter.GetSpeed();
		
		CreateCannonBall(instanceInfo, curPosition, mapFlowSpeed);
	}
	
	/// <summary>
	/// Shifts the spawned object by the distance it flies at flyx during the time the map needs to
	/// carry it to the player. Example: offset 20, speed 10 and flyx -5 give a time of 2 and a
	/// shift of -10. The spawned object must have a BulletObstacle component.
	/// </summary>
	private void CreateCannonBall(InstanceInfo instanceInfo, Vector3 curPosition, float mapFlowSpeed) {
		GameObject instanceObject = Set(instanceInfo.tileType, 0, 1, instanceInfo.localPos, instanceInfo.scale, instanceInfo.rotation, instanceInfo.parent);
		if (instanceObject == null) {
			return;
		}
		float flyx = instanceObject.GetComponent<BulletObstacle>().flyx;
		Transform instanceTransform = instanceObject.transform;
		float offset = instanceTransform.position.x - curPosition.x;
		float time = offset / mapFlowSpeed;
		float distance = flyx * time;
		Vector3 newPosition = instanceTransform.position + Vector3.right * distance;
		instanceTransform.position = newPosition;
	}
	
	/// <summary>
	/// Estimates the section on screen by counting back from the end of mapList: the queued count,
	/// less one when feverEndMap is at the front, plus two. Example: 10 sections with 3 queued
	/// gives index 5. The race action fires when that index's race flag differs from the fever
	/// state.
	/// </summary>
	private void RaceAction() {
		if (!raceActionOn) {
			int size = mapQueue.Count > 0 && mapQueue[0] != feverEndMap ? mapQueue.Count : Mathf.Max(0, mapQueue.Count - 1);
			int nowMapIndex = mapList.Count - (size + 2);
			
			if (RaceManager.Instance != null && RaceManager.Instance.IsRaceMap(nowMapIndex) != GameInfo.GetInstance().IsFever()) {
				raceActionOn = true;
				RaceManager.Instance.RaceAction(nowMapIndex);
			}
		}
	}
	
	/// <summary>
	/// Spawns, in x order, each pending tile of trans whose current x is below loadPosition and
	/// stops at the first one beyond it; trans must be a root given to Init.
	/// </summary>
	public void LoadTileInstance(UnityEngine.Transform trans, float currentPosition, float loadPosition) {
		while (instanceInfoMap[trans].Count > 0) {
			InstanceInfo instanceInfo = instanceInfoMap[trans][0];
			if (instanceInfo.GetCurrentPosition() < loadPosition) {
				RaceAction();
				if (Obj_TypeMethod.IsTrigger(instanceInfo.tileType)) {
					OnTrigger(instanceInfo);	
				} else {
					Set(instanceInfo.tileType, instanceInfo.tileGroupID, instanceInfo.tileSize, instanceInfo.localPos, instanceInfo.scale, instanceInfo.rotation, instanceInfo.parent);
				}
				instanceInfoMap[trans].RemoveAt(0);
			} else {
				break;
			}
		}
	}
	
	// Tilemap내에서 선언된 위치대로 타일을 InstanceInfo로 만들어 저장함.
	private void Instantiate0(UnityEngine.GameObject pObj, UnityEngine.Transform root, TileGroup tileGroup) {
		// Names are looked up in prefabNameMap first and then as enum names, and a name found in
		// neither throws. Direct children of root keep their local position; nested tiles use
		// their parent's TransformPoint, which gives the tile's world position within the prefab.
		foreach (TileInfo tile in tileGroup.tileInfoList) {
			BaseObject.Obj_Type eachObject;
			UnityEngine.Transform trans = tile.transform;
			string name = trans.name;
				
			if (prefabNameMap.ContainsKey(name)) {
				eachObject = prefabNameMap[name];
			} else {
				eachObject = objTypeMap[name];
			}
			Vector3 localPos;
			if (trans.parent == root) {
				localPos = trans.localPosition;
			} else {
				localPos = trans.parent.TransformPoint(trans.localPosition);
			}
			InstanceInfo instanceInfo = new InstanceInfo(eachObject, tile.tileGroupID, tile.tileSize, trans.position, localPos, trans.localScale, trans.rotation, root, tileGroup.tileID);
			instanceInfoMap[root].Add(instanceInfo);
		}
	}
	
	private void InitializeTileMap(List<TileMapInfo> list) {
		foreach (TileMapInfo info in list) {
			foreach (UnityEngine.GameObject map in info.maps) {
				InitializeTileOrder(map);
			}
		}
	}
	
	/// <summary>
	/// Rebuilds the prefab's tile list by walking its hierarchy, then sorts it by world x so
	/// pending tiles come out in the order they scroll in.
	/// </summary>
	private void InitializeTileOrder(UnityEngine.GameObject mapObj) {
		var tileGroup = mapObj.GetComponent<TileGroup>();
		tileGroup.tileInfoList.Clear();
		AddTileInfo(mapObj, tileGroup);
		tileGroup.tileInfoList.Sort(CompareTileInfo);
	}
	
	private int CompareTileInfo(TileInfo info0, TileInfo info1) {
		return info0.transform.position.x < info1.transform.position.x ? -1 : 1;
	}
	
	/// <summary>
	/// Children without TileInfo are searched recursively; a child with TileInfo is added, and its
	/// own children are not searched.
	/// </summary>
	private void AddTileInfo(UnityEngine.GameObject pObj, TileGroup tileGroup) {
		foreach(UnityEngine.Transform trans in pObj.transform) {
			TileInfo tileInfo = trans.GetComponent<TileInfo>();
			if (tileInfo == null) {
				AddTileInfo(trans.gameObject, tileGroup);
			} else {
				TileInfo group = trans.gameObject.GetComponent<TileInfo>();
				if (group == null) {
					continue;
				}
				tileGroup.tileInfoList.Add(group);
			}
		}
	}
	
	public void OnDispose(UnityEngine.Transform trans) {
		
	}
	
	public void OnDispose0() {
		
	}

	/// <summary>
	/// Spawns one tile at its recorded local position under parent0, turning trash cans into road
	/// cones. During fever end nothing spawns: the map mode is restored from TempMapMode and null
	/// is returned. Fever spawns the exact type; otherwise plain and air floors become their Rand
	/// variant when Random.Range(0, 100) gives 0 or 1, a 2 in 100 chance.
	/// </summary>
	public GameObject Set(BaseObject.Obj_Type type0, int tileGroupID, int tileSize, 
		Vector3 localPosition, Vector3 localScale, Quaternion rotation, UnityEngine.Transform parent0) {
		
		GameInfo info = GameInfo.GetInstance();
		
		Vector3 pos = localPosition;
		BaseObject.Obj_Type type = type0;
		
		if (type == Obj_Type.OT_Trashcan) {
			type = Obj_Type.OT_RoadCone;
		}
		
		if (info.GameState == GameInfo.GS_State.GS_FEVEREND) {
			info.MapMode = info.TempMapMode;
			return null;
		}
		
		GameObject tileObject;
		
		if (info.GameState == GameInfo.GS_State.GS_FEVER || info.GameState == GameInfo.GS_State.GS_FEVERINIT) {
			tileObject = this.CreateTile(type, tileGroupID, tileSize, localPosition, localScale, rotation, parent0);
			tileObject.transform.parent = parent0;
			tileObject.transform.localPosition = pos;
			
			FurthermostCoin = null;
			FurthermostStar = null;
			FurthermostObstacle = null;
		} else {
			switch (type) {
			case Obj_Type.OT_Floor:
				if (UnityEngine.Random.Range(0, 100) < 2) {
					tileObject = this.CreateTile(Obj_Type.OT_FloorRand, tileGroupID, tileSize, localPosition, localScale, rotation, parent0);
				} else {
					tileObject = this.CreateTile(Obj_Type.OT_Floor, tileGroupID, tileSize, localPosition, localScale, rotation, parent0);
				}
				break;
			case Obj_Type.OT_AIRFloor:
				if (UnityEngine.Random.Range(0, 100) < 2) {
					tileObject = this.CreateTile(Obj_Type.OT_AIRFloorRand, tileGroupID, tileSize, localPosition, localScale, rotation, parent0);
				} else {
					tileObject = this.CreateTile(Obj_Type.OT_AIRFloor, tileGroupID, tileSize, localPosition, localScale, rotation, parent0);
				}
				break;
			default:
				tileObject = this.CreateTile(type, tileGroupID, tileSize, localPosition, localScale, rotation, parent0);
				break;
			}
			tileObject.transform.parent = parent0;
			tileObject.transform.localPosition = pos;
		}
		
		SetObject(tileObject, tileGroupID, tileSize, localScale, rotation);
		return tileObject;
	}
				
	/// <summary>
	/// Prepares a spawned object: dispose position and listener, ReStart, mission counts for up,
	/// down and sky obstacles, state reset, group data, local scale and world rotation. Objects
	/// without a BaseObject are only logged.
	/// </summary>
	private void SetObject(GameObject gameObj, int tileGroupID, int tileSize, Vector3 localScale, Quaternion rotation) {
		GameInfo info = GameInfo.GetInstance();
		
		BaseObject baseObject = gameObj.GetComponent<BaseObject>();
		if (baseObject == null) {
			log.Debug("YObj == null {0}", gameObj.name);
			baseObject = null;
		}
		
		if (baseObject != null) {
			baseObject.disposePosition = DISPOSE_POSITION;
			baseObject.disposeListener = this;
			baseObject.ReStart();
			switch((Obj_Type)baseObject.GetType()) {
			case Obj_Type.OT_UpSmallObstacle:
			case Obj_Type.OT_UpBigObstacle:
				info.IncrementMissionCnt(MissionCountType.UpObstacle);
				break;
			case Obj_Type.OT_Floor_Down:
				info.IncrementMissionCnt(MissionCountType.DownObstacle);
				break;
			case Obj_Type.OT_SkyObstacle:
				info.IncrementMissionCnt(MissionCountType.SkyObstacle);
				break;
			}
			baseObject.State_vaule = BaseObject.Obj_State.OS_NONE;
			baseObject.groupID = tileGroupID;
			baseObject.groupTotalCnt = tileSize;
			Transform t = gameObj.transform;
			t.localScale = localScale;
			t.rotation = rotation;
		}
		
		// Cleared on every call, so these fields can only point at the latest spawn.
		FurthermostCoin = null;
		FurthermostStar = null;
		FurthermostObstacle = null;
		if (baseObject == null) {
			return;
		}
		switch((Obj_Type)baseObject.GetType()) {
		case Obj_Type.OT_Candy:
			FurthermostStar = gameObj;
			break;
		case Obj_Type.OT_GoldCoin:
		case Obj_Type.OT_SilverCoin:
		case Obj_Type.OT_BronzeCoin:
			FurthermostCoin = gameObj;
			break;
		case Obj_Type.OT_RoadCone:
		case Obj_Type.OT_Fireplug:
			FurthermostObstacle = gameObj;
			break;
		}	
	}
	
	/// <summary>
	/// Random bonus picks an id from 6 to 10 and random item one from 11 to 15, since the upper
	/// bound is exclusive; every other type uses its enum value as the id.
	/// </summary>
	private GameObject CreateTile(BaseObject.Obj_Type tileType, int groupID, int groupCnt, Vector3 localPos, Vector3 localScale, Quaternion rotation, Transform parent0) {
		GameInfo info = GameInfo.GetInstance();
		
		int curTile = (int)tileType;
		switch(tileType) {
		case Obj_Type.OT_RandomBonus:
			curTile = UnityEngine.Random.Range(6, 11);
			break;
		case Obj_Type.OT_RandomItem:
			curTile = UnityEngine.Random.Range(11, 16);
			break;
		}
		
		GameObject tile = BaseGameManager.Instance.GetGameObject(curTile);
		return tile;
	}
	
	/// <summary>
	/// Empties all configured lists and queues; pending tiles in instanceInfoMap are kept.
	/// </summary>
	public void Clear() {
		this.mapList.Clear();
		this.feverMapList.Clear();
		this.tutorialMapList.Clear();
		this.mapQueue.Clear();
		this.feverMapQueue.Clear();
	}

	/// <summary>
	/// Static and built once by the first Init, then shared by all loaders.
	/// </summary>
	private static Dictionary<string, BaseObject.Obj_Type> objTypeMap;
}
