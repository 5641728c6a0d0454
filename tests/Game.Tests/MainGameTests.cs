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
		GameInfo gameInfo;

		public MainGameTests()
		{
			PlayerLoop.Reset();
			PlayerLoop.DataFolder = Path.Combine(Path.GetTempPath(), "i13-main-" + Guid.NewGuid().ToString("N"));
			Scenes.Offline = false;
			server = Scenes.Start();
			Application.LoadLevel("Booting");
			Assert.True(RunUntil(() => InScene("Lobby")));
			PlayerLoop.RunFrames(1);
			GameObject.Find("UiPanelManager/RankingPanel").SendMessage("OnClickReady");
			Assert.True(RunUntil(() => GameObject.Find("UiPanelManager/ReadyPanel") != null));
			GameObject.Find("UiPanelManager/ReadyPanel").SendMessage("OnClick_GameStart");
			Assert.True(RunUntil(() => Application.loadedLevelName == "MainGame"));
			Loaded();
			gameInfo = GameInfo.GetInstance();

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

		// The map objects as this test's map needs them (boxes on the floor layer, triggers), in place of the loading's
		// blank ones, and the sprite collections it lacks: filled before MainGame's first frame.
		static void Loaded()
		{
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
			Dictionary<string, GameObject> collections = new Dictionary<string, GameObject>(PreloadedPool.Instance.Pool);
			foreach (KeyValuePair<string, List<tk2dSpriteDefinition>> each in sprites)
			{
				if (collections.ContainsKey(each.Key))
					continue;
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
			Type script = typeof(BaseObject).Assembly.GetType(name);
			if (script == null || !typeof(BaseObject).IsAssignableFrom(script))
				script = typeof(BaseObject);
			Component obj = prefab.AddComponent(script);
			// its art: an Earth's sprite on itself, else on a child (Ani2d, aniID ...); its animation
			GameObject art = prefab;
			if (!typeof(Earth).IsAssignableFrom(script))
			{
				art = new GameObject("Sprite");
				art.transform.parent = prefab.transform;
			}
			art.AddComponent<tk2dSprite>();
			Animation anim = art.AddComponent<Animation>();
			foreach (System.Reflection.FieldInfo field in script.GetFields())
			{
				if (field.FieldType == typeof(GameObject) && field.GetValue(obj) == null)
					field.SetValue(obj, art);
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
			PlayerLoop.RegisterResource("MainGameTests/" + name, prefab);
			return prefab;
		}

		static void Press(bool press)
		{
			GameObject.Find("InputPlayer").SendMessage("OnPress", press, SendMessageOptions.RequireReceiver);
		}

		static string Label(MonoBehaviour counter)
		{
			return counter.GetComponent<UILabel>().text;
		}

		// The count down, then the run on the floor as the map streams by: candies and coins counted on the labels,
		// the rivals off, a jump and a double jump on taps, back on the floor.
		[Fact]
		public void RunnerCountsDownRunsJumpsAndCollects()
		{
			InGameUiController hud = InGameUiController.Instance;
			Transform countdown = hud.transform.FindChild("CountDownGroup");
			PlayerLoop.RunFrames(1);
			Player player = Player.Instance;
			Assert.True(countdown.FindChild("#3").gameObject.activeSelf);
			Assert.True(RunUntil(() => countdown.FindChild("#2").gameObject.activeSelf));
			Assert.Equal(BaseObject.Obj_State.OS_NONE, player.State_vaule);
			Assert.Equal(0f, gameInfo.GameDistance);
			Assert.True(RunUntil(() => player.State_vaule == BaseObject.Obj_State.OS_MOVE));
			Assert.False(countdown.gameObject.activeSelf);
			Assert.True(hud.currencyObj.activeSelf);

			Assert.True(RunUntil(() => Label(hud.starLabel) != "" && Label(hud.coinLabel) != ""));
			Assert.Equal(((int)gameInfo.CurCandyScoreCache).ToString(), Label(hud.starLabel));
			Assert.True(RaceManager.Instance.ai_Runner[0].transform.position.x > 320f);

			Press(true);
			PlayerLoop.RunFrames(5);
			Assert.Equal(BaseObject.Obj_State.OS_JUMP, player.State_vaule);
			Press(false);
			Press(true);
			PlayerLoop.RunFrames(5);
			Assert.Equal(BaseObject.Obj_State.OS_JUMP1, player.State_vaule);
			Press(false);
			Assert.True(RunUntil(() => player.State_vaule == BaseObject.Obj_State.OS_MOVEEND));
			Assert.Equal(149f, player.transform.position.y);
			Assert.True(RunUntil(() => gameInfo.GameDistance > 3 * gameInfo.MapDistance));
			Assert.InRange(player.transform.position.y, 149f, 155f);
			Assert.False(gameInfo.IsCurDie(player.State_vaule));
		}

		// The obstacle takes stamina off, the check point gives some back.
		[Fact]
		public void ObstacleHitTakesStaminaAndTheCheckPointGivesItBack()
		{
			Assert.True(RunUntil(() => Player.Instance != null && Player.Instance.State_vaule == BaseObject.Obj_State.OS_MOVE));
			float last = gameInfo.Stamina;
			Assert.True(RunUntil(() => { bool hit = gameInfo.Stamina < last - 3f; last = gameInfo.Stamina; return hit; }));
			Assert.True(RunUntil(() => { bool up = gameInfo.Stamina > last + 3f; last = gameInfo.Stamina; return up; }));
			Assert.Equal(1f, gameInfo.GetMissionCounter()[MissionCountType.CheckPoint]);
		}

		// The five FEVER letters start the bonus time (the HUD's bonus group, the boss); at its end the map comes back
		// and the letters are cleared.
		[Fact]
		public void FeverLettersStartTheBonusTime()
		{
			Assert.True(RunUntil(() => gameInfo.GameState == GameInfo.GS_State.GS_FEVER));
			Assert.All(gameInfo.feverUI, letter => Assert.True(letter.FeverCk));
			Assert.True(InGameUiController.Instance.bonusTime.gameObject.activeSelf);
			Assert.True(RunUntil(() => gameInfo.GameState == GameInfo.GS_State.GS_NORMAL));
			Assert.All(gameInfo.feverUI, letter => Assert.False(letter.FeverCk));
			Assert.False(InGameUiController.Instance.bonusTime.gameObject.activeSelf);
		}

		// Stamina running out ends the game.
		[Fact]
		public void GameOverWhenStaminaRunsOut()
		{
			Assert.True(RunUntil(() => Player.Instance != null && Player.Instance.State_vaule == BaseObject.Obj_State.OS_MOVE));
			gameInfo.Stamina = 0.5f;
			Assert.True(RunUntil(() => gameInfo.GameState == GameInfo.GS_State.GS_GAMEOVER));
			Assert.True(gameInfo.IsCurDie(Player.Instance.State_vaule));
		}

		// A runner that doesn't jump the hole falls (the pet's rescue used up) and the game ends.
		[Fact]
		public void GameOverWhenTheRunnerFalls()
		{
			Assert.True(RunUntil(() => Player.Instance != null && Player.Instance.State_vaule == BaseObject.Obj_State.OS_MOVE));
			Player.Instance.SalvagedPetCnt = 0;
			Assert.True(RunUntil(() => gameInfo.GameState == GameInfo.GS_State.GS_GAMEOVER));
			Assert.True(Player.Instance.transform.position.y < -30f);
			Assert.Equal(0f, gameInfo.Stamina);
		}
	}
}
