using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using UnityEngine;
using Object = UnityEngine.Object;
using Xunit;

namespace Game.Tests
{
	// The runner: the host's MainGame scene, after a boot to the Lobby, with what the loading hands on (the
	// character and pet prefabs in PreloadedPool, the map objects and sprite collections in CommonResource).
	public class MainGameTests : IDisposable
	{
		Stubs.GameServer server;

		public MainGameTests()
		{
			PlayerLoop.Reset();
			PlayerLoop.DataFolder = Path.Combine(Path.GetTempPath(), "i13-main-" + Guid.NewGuid().ToString("N"));
			Scenes.Offline = false;
			server = Scenes.Start();
			Application.LoadLevel("Booting");
			Assert.True(RunUntil(() => InScene("Lobby")));
			Loaded();
			Application.LoadLevel("MainGame");
		}

		public void Dispose()
		{
			PlayerLoop.Reset();
			server.Stop();
		}

		static bool RunUntil(Func<bool> done)
		{
			return PlayerLoop.RunUntil(() => { if (done()) return true; Thread.Sleep(2); return false; }, 3000);
		}

		static bool InScene(string name)
		{
			return Application.loadedLevelName == name && !Application.isLoadingLevel;
		}

		// What LoadingMainGame leaves: the user's character and pet, a prefab of each map object, the collections.
		static void Loaded()
		{
			foreach (ITEM_ID id in new[] { UserAccount.SelectedGameCharID, UserAccount.SelectedGamePetID })
			{
				GameObject character = new GameObject(GameData.GetCharFileName(id));
				character.AddComponent<SmoothMoves.BoneAnimation>();
				character.AddComponent<MeshRenderer>().sharedMaterial = new Material();
				character.SetActive(false);
				Object.DontDestroyOnLoad(character);
				PreloadedPool.Instance.CharacterPool[character.name] = character;
			}
			CommonResource resource = CommonResource.GetInstance();
			foreach (BaseObject.Obj_Type type in Enum.GetValues(typeof(BaseObject.Obj_Type)))
			{
				if (type != BaseObject.Obj_Type.None)
					resource.InsertGameObj((int)type, Prefab(type));
			}
			Dictionary<string, List<tk2dSpriteDefinition>> sprites = new Dictionary<string, List<tk2dSpriteDefinition>>();
			VariousData.GetInstance().InitObjTypeImageChange();
			foreach (var byMode in VariousData.GetInstance().ObjTypeImageChangeDataList.Values)
			{
				foreach (VariousData.Map_Mode mode in Enum.GetValues(typeof(VariousData.Map_Mode)))
				{
					List<string> list = byMode[mode];
					for (int i = 0; list != null && i < list.Count; i += 2)
						Sprite(sprites, list[i], list[i + 1]);
				}
			}
			Sprite(sprites, "InGameobject1_coin,star,fever", "Candy_Lv" + UserAccount.GetInGameItemData(ITEM_ID.UPGRADE_STAR).Level);
			Dictionary<string, GameObject> collections = new Dictionary<string, GameObject>();
			foreach (KeyValuePair<string, List<tk2dSpriteDefinition>> each in sprites)
			{
				GameObject go = new GameObject(each.Key);
				go.AddComponent<tk2dSpriteCollectionData>().spriteDefinitions = each.Value.ToArray();
				Object.DontDestroyOnLoad(go);
				collections[each.Key] = go;
			}
			resource.InsertCollection(collections);
		}

		static void Sprite(Dictionary<string, List<tk2dSpriteDefinition>> sprites, string collection, string name)
		{
			if (!sprites.ContainsKey(collection))
				sprites[collection] = new List<tk2dSpriteDefinition>();
			if (!sprites[collection].Exists(d => d.name == name))
				sprites[collection].Add(new tk2dSpriteDefinition { name = name });
		}

		// A map object's prefab: the class named after its type (OT_GoldCoin: GoldCoin), a box; floors solid on the
		// floor layer, the rest triggers.
		static GameObject Prefab(BaseObject.Obj_Type type)
		{
			string name = type.ToString().Substring(3);
			GameObject prefab = new GameObject(name);
			prefab.SetActive(false);
			Object.DontDestroyOnLoad(prefab);
			Type script = typeof(BaseObject).Assembly.GetType(name);
			if (script == null || !typeof(BaseObject).IsAssignableFrom(script))
				script = typeof(BaseObject);
			Component obj = prefab.AddComponent(script);
			prefab.AddComponent<tk2dSprite>();
			Animation anim = prefab.AddComponent<Animation>();
			// its art: the object itself (Ani2d, aniID ...), its animation
			foreach (System.Reflection.FieldInfo field in script.GetFields())
			{
				if (field.FieldType == typeof(GameObject) && field.GetValue(obj) == null)
					field.SetValue(obj, prefab);
				else if (field.FieldType == typeof(Animation))
					field.SetValue(obj, anim);
			}
			BoxCollider box = prefab.AddComponent<BoxCollider>();
			if (typeof(Earth).IsAssignableFrom(script) && !typeof(obstacle).IsAssignableFrom(script))
			{
				prefab.layer = Scenes.FloorLayer;
				box.size = new Vector3(100f, 100f, 100f);
			}
			else
			{
				box.isTrigger = true;
				box.size = new Vector3(60f, 60f, 100f);
			}
			if (typeof(obstacle).IsAssignableFrom(script))
				prefab.tag = "Obstacle";
			return prefab;
		}

		[Fact]
		public void RunnerCountsDownAndRuns()
		{
			PlayerLoop.RunFrames(300);
			Player player = Player.Instance;
			Assert.NotNull(player);
			Console.WriteLine("player at " + player.transform.position + " state " + player.State_vaule + " distance " + GameInfo.GetInstance().GameDistance);
		}
	}
}
