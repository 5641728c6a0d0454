using UnityEngine;
using Xunit;

namespace Game.Tests
{
	// The in-game runner's base classes, through the game's own scripts that use them.
	public class InGameTests
	{
		// The scene root, as GameManagerbehaviour stands in the in-game scene, with its pools' holders.
		static GameManagerbehaviour Manager()
		{
			PlayerLoop.Reset();
			GameObject root = new GameObject("GameManager");
			GameManagerbehaviour manager = root.AddComponent<GameManagerbehaviour>();
			manager.GameObjectCollect = new GameObject("GameObjectCollect");
			manager.objectPool = new GameObject("ObjectPool").AddComponent<ObjectPool>();
			return manager;
		}

		// An item taken off the map (BaseObject.ActiveFalse) goes to the manager's pool and is handed out again.
		[Fact]
		public void ItemGoesBackToThePoolAndIsHandedOutAgain()
		{
			GameManagerbehaviour manager = Manager();
			GameObject item = new GameObject("@GiantItem");
			Giant giant = item.AddComponent<Giant>();

			giant.ActiveFalse();
			Assert.Same(manager.GameObjectCollect.transform, item.transform.parent);

			GameObject again = manager.OnGameObject((int)BaseObject.Obj_Type.OT_Giant, new Vector3(900f, 200f, 0f), Quaternion.identity, Vector3.one);
			Assert.Same(item, again);
			Assert.Same(manager.transform, item.transform.parent);
			Assert.Equal(900f, item.transform.position.x);
		}

		// An effect whose particles have stopped puts itself back in the effect pool; the next one asked is the same.
		[Fact]
		public void EffectReturnsToTheObjectPoolWhenItsParticlesStop()
		{
			GameManagerbehaviour manager = Manager();
			GameObject prefab = new GameObject("Effect_Warning");
			prefab.AddComponent<Effect_Warning>();
			prefab.SetActive(false);
			int type = (int)BaseGameManager.GOBJ_TYPE.EFFECT_WARNING;
			manager.objectPool.prefabs = new GameObject[type + 1];
			manager.objectPool.prefabs[type] = prefab;

			GameObject effect = manager.OnGameEffect(type, new Vector3(500f, 300f, 0f));
			Assert.True(effect.activeSelf);
			Assert.Equal(500f, effect.transform.position.x);

			PlayerLoop.RunFrames(2);
			Assert.False(effect.activeSelf);
			Assert.Same(manager.objectPool.transform, effect.transform.parent);

			Assert.Same(effect, manager.OnGameEffect(type));
			Assert.True(effect.activeSelf);
		}

		// Two transporters carry the map: the one that has left the screen gives its objects back, goes behind the
		// other with the next section, and the check point moves on to the end of the check-point section.
		[Fact]
		public void TransporterGoesRoundWithTheNextSection()
		{
			GameInfo.GetInstance().SetCheckPoint(0f);	// from the start, as a new game's (a MainGame another test ran leaves its own)
			GameInfo.GetInstance().SetCheckPoint(0f);
			GameManagerbehaviour manager = Manager();
			TileLoader loader = manager.gameObject.AddComponent<TileLoader>();
			manager.tileLoader = loader;
			loader.feverEndMap = new GameObject("feverEnd").AddComponent<TileGroup>().gameObject;
			string[] ids = { "road1", "road2", "checkpoint1" };
			foreach (string id in ids)
			{
				TileGroup section = new GameObject(id).AddComponent<TileGroup>();
				section.width = 1300f;
				section.tileID = id;
				TileMapInfo info = new TileMapInfo();
				info.maps.Add(section.gameObject);
				loader.mapList.Add(info);
			}
			ObjectsMove first = new GameObject("ObjectsMove1").AddComponent<ObjectsMove>();
			ObjectsMove second = new GameObject("ObjectsMove2").AddComponent<ObjectsMove>();
			loader.Init(first.transform, second.transform);
			first.Init(true);
			second.Init(false);
			manager.DistanceCreateObject(first.gameObject, TileLoader.LOAD_POSITION);
			manager.DistanceCreateObject(second.gameObject, TileLoader.LOAD_POSITION);
			manager.currentTransporter = first;
			manager.nextTransporter = second;
			GameObject item = new GameObject("@GiantItem");
			item.AddComponent<Giant>();
			item.transform.parent = first.transform;
			GameInfo gameInfo = GameInfo.GetInstance();
			gameInfo.GameState = GameInfo.GS_State.GS_NORMAL;
			gameInfo.GameMove_DelaTime = 100f;
			first.Game_Start();
			second.Game_Start();

			for (int i = 0; i < 17; i++)
			{
				second.Move();
				first.Move();
			}

			Assert.Same(second, manager.currentTransporter);
			Assert.Same(first, manager.nextTransporter);
			Assert.Equal(second.transform.position.x + 1300f, first.transform.position.x);
			Assert.Equal("checkpoint1", first.mapID);
			Assert.Same(manager.GameObjectCollect.transform, item.transform.parent);
			Assert.Equal(1f, gameInfo.GetCheckPointArrivalRatio(3900f));
			Assert.True(gameInfo.GetCheckPointArrivalRatio(3800f) < 1f);
		}

		// The runner reaching a check point: the check point goes back to the pool, the goal effect comes out of
		// the effect pool and the check-point sound's downloaded clip plays on the sound player's effect source; with
		// sound effects off in the config (ConfigPopup's setting, read when the sound player starts) the next does not.
		[Fact]
		public void CheckPointPlaysItsEffectAndSoundAsTheConfigSays()
		{
			GameManagerbehaviour manager = Manager();
			int goal = (int)GameDefine.EffectEnum.CheckPoint_Effect;
			GameObject prefab = new GameObject("Effect_Get_Goal");
			prefab.AddComponent<Effect_Get_Goal>();
			prefab.SetActive(false);
			manager.objectPool.prefabs = new GameObject[goal + 1];
			manager.objectPool.prefabs[goal] = prefab;
			GameInfo gameInfo = GameInfo.GetInstance();
			gameInfo.Stamina = 30f;
			gameInfo.ResetMissionCounter();
			GameObject runner = new GameObject("Player");
			runner.tag = "Player";
			BoxCollider body = runner.AddComponent<BoxCollider>();
			AudioClip clip = new AudioClip();
			clip.name = "game_CP";
			SoundResManager.Instance.Add(clip);
			GameSoundBehaviour sound = new GameObject("GameSound").AddComponent<GameSoundBehaviour>();

			GameObject point = new GameObject("@Checkpoint");
			point.AddComponent<Checkpoint>().Init();
			point.SendMessage("OnTriggerEnter", body, SendMessageOptions.RequireReceiver);

			Assert.Same(manager.GameObjectCollect.transform, point.transform.parent);
			Assert.True(manager.transform.GetComponentInChildren<Effect_Get_Goal>() != null);
			Assert.Equal(1f, gameInfo.GetMissionCounter()[MissionCountType.CheckPoint]);
			Assert.True(sound.GetComponent<AudioSource>().isPlaying);

			common.config.GamePrefs.SetBool("config_soundfx", false);
			sound.gameObject.SetActive(false);
			sound = new GameObject("GameSound").AddComponent<GameSoundBehaviour>();
			point.SendMessage("OnTriggerEnter", body, SendMessageOptions.RequireReceiver);
			Assert.Equal(2f, gameInfo.GetMissionCounter()[MissionCountType.CheckPoint]);
			Assert.False(sound.GetComponent<AudioSource>().isPlaying);
		}

		// An obstacle hit by a giant runner (SetPlayergiant, as Player and Effect_Laser do) flies off to the right and,
		// off the screen, goes back to the pool.
		[Fact]
		public void ObstacleHitByAGiantFliesOffAndGoesBackToThePool()
		{
			GameManagerbehaviour manager = Manager();
			GameObject go = new GameObject("@FireplugObstacle");
			Fireplug fireplug = go.AddComponent<Fireplug>();
			fireplug.aniID = go;
			fireplug.Init();
			go.transform.position = new Vector3(1000f, 150f, 0f);

			fireplug.SetPlayergiant(true);
			PlayerLoop.RunFrames(2);
			Assert.True(go.transform.position.x > 1000f);

			Assert.True(PlayerLoop.RunUntil(() => go.transform.parent == manager.GameObjectCollect.transform, 60));
			Assert.True(go.transform.position.x > 1200f);
		}
	}
}
