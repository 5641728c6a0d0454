using System;
using System.IO;
using System.Threading;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	// MainGame's developer tools (a development build): the debug menu's buttons, the key cheats, the HUD's keys.
	public class DebugToolTests : IDisposable
	{
		Stubs.GameServer server;

		public DebugToolTests()
		{
			PlayerLoop.Reset();
			PlayerLoop.DataFolder = Path.Combine(Path.GetTempPath(), "i16-debug-" + Guid.NewGuid().ToString("N"));
			Scenes.Offline = false;
			server = Scenes.Start();
			Application.LoadLevel("Booting");
			Assert.True(RunUntil(() => InScene("Lobby")));
			MainGameTests.Loaded();
			Application.LoadLevel("MainGame");
			PlayerLoop.RunFrames(5);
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

		[Fact]
		public void ProbeKeys()
		{
			PlayerLoop.RunFrames(150);
			GameInfo info = GameInfo.GetInstance();
			foreach (KeyCode key in new[] { KeyCode.Tab, KeyCode.R, KeyCode.Q, KeyCode.W, KeyCode.E, KeyCode.T, KeyCode.Y, KeyCode.S, KeyCode.D, KeyCode.A, KeyCode.Space, KeyCode.F, KeyCode.Alpha1, KeyCode.Alpha1, KeyCode.Alpha0 })
			{
				Console.WriteLine("KEY " + key + " stamina " + info.Stamina + " state " + info.GameState + " player " + Player.Instance.State_vaule);
				Input.PressKey(key);
				PlayerLoop.RunFrames(3);
			}
			Console.WriteLine("KEY end stamina " + info.Stamina + " state " + info.GameState + " player " + Player.Instance.State_vaule);
		}

		[Fact]
		public void Probe()
		{
			GameObject.Find("DebugMenu").SendMessage("ToggleUI");
			Console.WriteLine("ui " + GameObject.Find("DebugMenu/UI"));
			GameObject grid = GameObject.Find("DebugMenu/UI/Grid");
			foreach (Transform c in grid.transform)
				Console.WriteLine("cell " + c.name + " " + c.gameObject.activeInHierarchy + " " + c.GetComponentInChildren<UILabel>().text);
			GameObject cell = Send.Find("DebugMenu/UI/Grid/GridCell(Clone)#0");
			cell.SendMessage("OnClick");
			Console.WriteLine("cell " + cell.GetComponentInChildren<UILabel>().text + " " + cell.GetComponent<UIToggle>().isChecked + " " + QualitySettings.vSyncCount);
			Send.Find("DebugMenu/UI/Grid/GridCell(Clone)#3").SendMessage("OnClick");
			foreach (Transform c in GameObject.Find("DebugMenu/UI/Missions/Grid").transform)
				Console.WriteLine("mission " + c.name + " " + c.gameObject.activeInHierarchy + " " + c.GetComponentInChildren<UILabel>().text);
		}
	}
}
