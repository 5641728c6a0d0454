using System;
using System.IO;
using System.Threading;
using UnityEngine;
using Xunit;
using static Game.Tests.NewPlayer;

namespace Game.Tests
{
	// MainGame's developer tools (a development build): the debug menu's buttons, the key cheats, the HUD's keys.
	public class DebugToolTests : IDisposable
	{
		Stubs.GameServer server;

		public DebugToolTests()
		{
			server = InLobby("debugtools");
			StartRun();
			PlayerLoop.RunFrames(5);
		}

		public void Dispose()
		{
			PlayerLoop.Reset();
			server.Stop();
		}

		static GameObject Cell(int n)
		{
			return Send.Find("DebugMenu/UI/Grid/GridCell(Clone)#" + n);
		}

		[Fact]
		public void DebugMenuShowsItsButtonsWhoseCheatsRun()
		{
			Assert.Null(GameObject.Find("DebugMenu/UI"));
			GameObject.Find("DebugMenu").SendMessage("ToggleUI");
			Assert.Equal("Stamina", Cell(9).GetComponentInChildren<UILabel>().text);

			QualitySettings.vSyncCount = 1;
			Cell(0).SendMessage("OnClick");
			Assert.Equal("VSync 2", Cell(0).GetComponentInChildren<UILabel>().text);
			Assert.True(Cell(0).GetComponent<UIToggle>().isChecked);
			float stamina = GameInfo.GetInstance().Stamina;
			Cell(9).SendMessage("OnClick");
			Assert.True(GameInfo.GetInstance().Stamina >= stamina + 999f);
			Cell(3).SendMessage("OnClick");
			Assert.NotNull(GameObject.Find("DebugMenu/UI/Missions"));
		}

		[Fact]
		public void KeyCheatsActOnTheRunner()
		{
			PlayerLoop.RunFrames(150);
			GameInfo info = GameInfo.GetInstance();
			Input.PressKey(KeyCode.Tab);
			PlayerLoop.RunFrames(1);
			Assert.InRange(info.Stamina, 9f, 10f);
			Input.PressKey(KeyCode.Q);
			PlayerLoop.RunFrames(2);
			Assert.Equal(GameInfo.GS_State.GS_RunFast, info.GameState);
			// the fever ends the run fast (its effect's Effect_RunFast_Charactor put away)
			Input.PressKey(KeyCode.F);
			PlayerLoop.RunFrames(2);
			Assert.Equal(GameInfo.GS_State.GS_FEVER, info.GameState);
		}

		[Fact]
		public void NumberKeysSortThePartyUsersAndPlayTheBossClips()
		{
			PlayerLoop.RunFrames(150);
			TCPPacketController tcp = TCPPacketController.Instance;
			tcp.m_JoinUserInfoList.Clear();
			foreach (int count in new[] { 5, 1, 3 })
				tcp.m_JoinUserInfoList.Add(new PTROOMJOINUSERINFO { mission1_current_count = count });
			SmoothMoves.BoneAnimation boss = GameObject.Find("SmoothMoverAniTester").GetComponent<SmoothMoverAniTester>().TargetAnimation;

			Input.PressKey(KeyCode.Alpha0);
			Input.PressKey(KeyCode.Alpha1);
			PlayerLoop.RunFrames(1);
			Assert.Equal(new[] { 1, 3, 5 }, tcp.m_JoinUserInfoList.ConvertAll(u => u.mission1_current_count));
			Assert.True(boss.IsPlaying(0));
			Input.PressKey(KeyCode.Alpha1);
			PlayerLoop.RunFrames(2);
			Assert.True(boss.IsPlaying(1));
		}
	}
}
