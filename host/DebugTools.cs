// MainGame's developer tools (a development build, as Debug.isDebugBuild says): the DebugMenu with its ui (hidden
// by its Start), its button grid (each cell a UIButtonCell with its label and the UIToggle that OnVSync reads), the
// background it switches and the MissionDebugger whose list it shows; InputKey's key cheats; SmoothMoverAniTester
// playing the boss's bone animation. The map test's scenes (what TestLoadMap's buttons load, and Map_Run that its
// run's end loads offline) are MainGame's objects with MapTestInitGame in place of InitGame.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static partial class Scenes
{
	// The map test: the scenes TestLoadMap's buttons load, and Map_Run, which a map test's run's end loads (offline)
	static readonly string[] MapTests = { "test0", "test1", "test2", "Map_Run" };

	static void DebugTools(RaceManager race, Background background)
	{
		if (System.Array.IndexOf(MapTests, Application.loadedLevelName) >= 0)
			MapTest(race, background.manager);
		DebugMenu menu = Make("DebugMenu", null).AddComponent<DebugMenu>();
		menu.ui = Make("UI", menu.transform);
		menu.buttonGrid = Grid<UIButtonCell>("Grid", menu.ui.transform, cell =>
		{
			cell.label = Child<UILabel>("Label", cell.transform);
			cell.gameObject.AddComponent<UIToggle>().enabled = false;	// OnVSync's check: set by it, not flipped by the click
		});
		menu.background = new GameObject[background.transform.childCount];
		for (int i = 0; i < menu.background.Length; i++)
			menu.background[i] = background.transform.GetChild(i).gameObject;
		// MissionDebugger's Start destroys its own object; its list stays in the menu's ui
		menu.mission = Child<MissionDebugger>("MissionDebugger", menu.transform);
		menu.mission.ui = Make("Missions", menu.ui.transform);
		menu.mission.ui.SetActive(false);
		menu.mission.grid = Grid<UIButtonCell>("Grid", menu.mission.ui.transform, cell => cell.label = Child<UILabel>("Label", cell.transform));

		Make("InputKey", null).AddComponent<InputKey>();
		Make("SmoothMoverAniTester", null).AddComponent<SmoothMoverAniTester>().TargetAnimation = race.ai_boss._boneAnimation;
	}

	// The map test: MapTestInitGame (with its tables) in place of InitGame, MapTestPlayer, MapTestPet and a
	// MapTestCharacter for each rival, before the scene's objects awake. Their characters load from Resources
	// (Prefabs1/Ani), as the map test doesn't download: the loading's character prefabs under those names.
	static void MapTest(RaceManager race, BaseGameManager manager)
	{
		GameObject init = built.Find(go => go.GetComponent<InitGame>() != null);
		MapTestInitGame test = Swap<MapTestInitGame>(init.GetComponent<InitGame>());
		test.bonusGameTable = Table("bonus_time_table");
		test.itemTable = Table("item_table");
		manager.player = Swap<MapTestPlayer>(manager.player);
		manager.pet = Swap<MapTestPet>(manager.pet);
		BaseObject.Obj_Type[] types = { BaseObject.Obj_Type.OT_AI_Brown, BaseObject.Obj_Type.OT_AI_Cony, BaseObject.Obj_Type.OT_AI_Moon, BaseObject.Obj_Type.OT_AI_James };
		for (int i = 0; i < race.ai_Runner.Length; i++)
		{
			MapTestCharacter runner = Swap<MapTestCharacter>(race.ai_Runner[i]);
			runner.tempType = types[i];
			runner.charType = (Charactor_TYPE)i;
			runner.charStr = CHAR_PREFABS[i];
			race.ai_Runner[i] = runner;
		}
		List<string> names = new List<string>(CHAR_PREFABS);
		names.Add(GameData.GetCharFileName(ITEM_ID.JAMES_HERO));
		names.Add("Pet44000");
		foreach (string name in names)
		{
			GameObject prefab = (GameObject)Object.Instantiate(Resources.Load("Prefabs1/Char/" + CHAR_PREFABS[0], typeof(GameObject)));
			prefab.name = name;
			PlayerLoop.RegisterResource("Prefabs1/Ani/" + name, prefab);
		}
	}

	// The script on old's object replaced by a T of the same kind (a subclass of old's base), with the fields they share.
	static T Swap<T>(Component old) where T : Component
	{
		T c = old.gameObject.AddComponent<T>();
		for (System.Type t = old.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
		{
			foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				if (f.DeclaringType.IsAssignableFrom(typeof(T)))
					f.SetValue(c, f.GetValue(old));
		}
		Object.DestroyImmediate(old, false);
		return c;
	}
}
