using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	// The lobby's popups (missions, mailbox, invitations, gift box, settings, member info, promotions, active
	// points): booted into the Lobby with the host's scenes and the server stand-in, their buttons pressed.
	public class LobbyPopupTests : IDisposable
	{
		Stubs.GameServer server;

		public LobbyPopupTests()
		{
			PlayerLoop.Reset();
			PlayerLoop.DataFolder = Path.Combine(Path.GetTempPath(), "i12-" + Guid.NewGuid().ToString("N"));
			Scenes.Offline = false;
			server = Scenes.Start();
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

		// the Lobby reached from the boot, its entry popups left to come up
		void Lobby()
		{
			Application.LoadLevel("Booting");
			Assert.True(RunUntil(() => Application.loadedLevelName == "Lobby" && !Application.isLoadingLevel));
			PlayerLoop.RunFrames(10);
		}

		int Asked(string api)
		{
			lock (server)
				return server.Requests.FindAll(p => p == api).Count;
		}

		static T Find<T>(string path) where T : Component
		{
			return GameObject.Find(path).GetComponent<T>();
		}

		[Fact]
		public void MissionListShowsProgressAndAClaimedRewardOpensTheNextQuest()
		{
			Lobby();
			// a new user: the quest sheet's first quest of each kind, the hidden tutorial quest open
			Assert.True(MissionManager.Instance.IsInGameTutorialOpen());
			int gold = server.User.gold;

			GameObject.Find("ToolBar").SendMessage("OnClickMission");
			MissionPopup popup = Find<ToolBar>("ToolBar").missionPopup;
			Assert.True(RunUntil(() => popup.gameObject.activeSelf && popup.grid.components.Length > 0));
			Assert.Equal(8, popup.grid.components.Length);
			MissionCell level = Array.Find(popup.grid.GetComponentsInChildren<MissionCell>(), c => c.mission.text == "level x10");
			Assert.Equal("[53F028]1[FFFFFF]/1", level.progressText.text);

			level.receiveButton.gameObject.SendMessage("OnClick");
			Assert.True(RunUntil(() => server.User.gold == gold + 100));
			Assert.True(RunUntil(() => MissionManager.Instance.IsOpen(1058)));
			Assert.False(MissionManager.Instance.IsOpen(1057));
			Assert.Equal(gold + 100, UserAccount.GetItemCount(ITEM_ID.GAME_MONEY));
		}
	}
}
