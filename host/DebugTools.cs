// MainGame's developer tools (a development build, as Debug.isDebugBuild says): the DebugMenu with its ui (hidden
// by its Start), its button grid (each cell a UIButtonCell with its label and the UIToggle that OnVSync reads), the
// background it switches and the MissionDebugger whose list it shows; InputKey's key cheats; SmoothMoverAniTester
// playing the boss's bone animation. The map test's scenes (what TestLoadMap's buttons load) are MainGame's objects
// with MapTestInitGame in place of InitGame.
using UnityEngine;

public static partial class Scenes
{
	static void DebugTools(RaceManager race, Background background)
	{
		DebugMenu menu = Make("DebugMenu", null).AddComponent<DebugMenu>();
		menu.ui = Make("UI", menu.transform);
		menu.buttonGrid = Grid<UIButtonCell>("Grid", menu.ui.transform, cell =>
		{
			cell.label = Child<UILabel>("Label", cell.transform);
			cell.gameObject.AddComponent<UIToggle>();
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
}
