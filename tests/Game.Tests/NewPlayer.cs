using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;

namespace Game.Tests
{
	// Each test's start: a new start of the player (PlayerLoop.Reset) on a data folder of its own, with the game's
	// statics as a new start has them (the popup queue empty, no promotion shown), by a user who has done the
	// in-game tutorial (else the Lobby queues its offer first and the game start goes to it).
	static class NewPlayer
	{
		public static void Start(string name)
		{
			PlayerLoop.Reset();
			PlayerLoop.DataFolder = Path.Combine(Path.GetTempPath(), name + "-" + System.Guid.NewGuid().ToString("N"));
			((LinkedList<PopupBehaviour>)typeof(PopupBehaviour).GetField("popupQueue", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
			PromotionPopup.showed = false;
			common.config.GamePrefs.SetBool(MissionManager.TUTORIAL_PREF, true);
		}

		// A new player's boot to the Lobby against a new server stand-in
		public static Stubs.GameServer InLobby(string name)
		{
			Start(name);
			Scenes.Offline = false;
			Stubs.GameServer server = Scenes.Start();
			Application.LoadLevel("Booting");
			Xunit.Assert.True(RunUntil(() => InScene("Lobby")));
			return server;
		}

		// From the Lobby: the Ready panel, its start button, then MainGame
		public static void StartRun()
		{
			PlayerLoop.RunFrames(1);
			GameObject.Find("UiPanelManager/RankingPanel").SendMessage("OnClickReady");
			Xunit.Assert.True(RunUntil(() => GameObject.Find("UiPanelManager/ReadyPanel") != null));
			GameObject.Find("UiPanelManager/ReadyPanel").SendMessage("OnClick_GameStart");
			Xunit.Assert.True(RunUntil(() => InScene("MainGame")));
		}

		// Frames until done holds (answers come on other threads), at most that many
		public static bool RunUntil(System.Func<bool> done, int frames = 3000)
		{
			return PlayerLoop.RunUntil(() => { if (done()) return true; System.Threading.Thread.Sleep(2); return false; }, frames);
		}

		public static bool InScene(string name)
		{
			return Application.loadedLevelName == name && !Application.isLoadingLevel;
		}
	}
}
