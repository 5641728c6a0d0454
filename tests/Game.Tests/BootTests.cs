using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using RalraVex;
using UnityEngine;
using Xunit;
using static Game.Tests.NewPlayer;

namespace Game.Tests
{
	// The start: the host's scenes and the server stand-in, from the Booting scene as the player loads it.
	public class BootTests : IDisposable
	{
		Stubs.GameServer server;

		public BootTests()
		{
			NewPlayer.Start("boot");
			Scenes.Offline = false;
		}

		public void Dispose()
		{
			PlayerLoop.Reset();
			Scenes.Offline = false;
			server.Stop();
		}

		void Start(string scene)
		{
			server = Scenes.Start();
			Application.LoadLevel(scene);
		}

		// a later start of the player on the same data folder
		void Restart()
		{
			PlayerLoop.Reset();
			server.Stop();
			server = Scenes.Start();
		}

		List<string> Api()
		{
			return server.Requests.FindAll(p => p.StartsWith("/api/"));
		}

		List<string> Downloads()
		{
			return server.Requests.FindAll(p => !p.StartsWith("/api/") && !p.EndsWith(PatchManager.PATCH_FILE));
		}

		[Fact]
		public void OnlineBootPatchesLogsInAndReachesTheLobby()
		{
			Start("Booting");

			Assert.True(RunUntil(() => InScene("Lobby")));
			Assert.Equal(new[] { WPBase.API_LOGIN, WPBase.API_LOGIN_REWARD, WPBase.API_GAME_DATA_AND_RANKING,
				WPBase.API_GET_ITEM_LIST, WPBase.API_EVENT_ITEM_LIST, WPBase.API_MISSION_LIST }, Api());
			Assert.Equal(server.User.memberNo, UserAccount.memberNo);
			Assert.Equal(server.User.gold, UserAccount.GetItemCount(ITEM_ID.GAME_MONEY));
			Assert.Equal(5, Downloads().Count);
			PatchHistory history;
			using (FileStream fs = File.OpenRead(Path.Combine(Application.persistentDataPath, "__ptc__hst__")))
				history = (PatchHistory)new PatchInfoSerializer().Deserialize(fs, null, typeof(PatchHistory));
			foreach (string file in Downloads())
				Assert.Contains(history.patchMap.Keys, url => url.EndsWith(file));
			Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "Sound", "game_jump.asset")));
		}

		[Fact]
		public void LaterBootsDownloadOnlyWhatTheListRaised()
		{
			Start("Booting");
			Assert.True(RunUntil(() => InScene("Lobby")));

			Restart();
			Application.LoadLevel("Booting");
			Assert.True(RunUntil(() => InScene("Lobby")));
			Assert.Empty(Downloads());

			Restart();
			server.SetPatchVersion("Sound", "1.5");
			Application.LoadLevel("Booting");
			Assert.True(RunUntil(() => InScene("Lobby")));
			Assert.Contains(Downloads(), p => p.EndsWith("/1.5/Sound/Sound.zip"));
			Assert.DoesNotContain(Downloads(), p => p.Contains("/Character/") || p.Contains("/Initial/"));
		}

		[Fact]
		public void OfflineBootPlaysLocallyWithoutAnyRequest()
		{
			Scenes.Offline = true;
			Start("Booting");

			Assert.True(RunUntil(() => InScene("Lobby")));
			Assert.Empty(Api());
			Assert.Equal(99999, UserAccount.GetItemCount(ITEM_ID.GAME_MONEY));
		}

		[Fact]
		public void ErrorResultIsAskedAgainOnce()
		{
			Start("Booting");
			server.FailNext(WPBase.API_GET_ITEM_LIST, ErrorMsg.FAIL);

			Assert.True(RunUntil(() => InScene("Lobby")));
			Assert.Equal(2, Api().FindAll(p => p == WPBase.API_GET_ITEM_LIST).Count);
		}

		[Fact]
		public void LineVerifyFailLogsOutAndInAgain()
		{
			Start("Booting");
			server.FailNext(WPBase.API_LOGIN, -20006);	// LINE_PLATFORM_USER_VERIFY_FAIL

			Assert.True(RunUntil(() => InScene("Lobby")));
			Assert.Equal(2, Api().FindAll(p => p == WPBase.API_LOGIN).Count);
			// logged in again through LINE, the boot checks the patch again
			Assert.Equal(2, server.Requests.FindAll(p => p.EndsWith(PatchManager.PATCH_FILE)).Count);
		}

		[Fact]
		public void UnreachableServerEndsInReconnectWhoseRetryBoots()
		{
			Start("Booting");
			TcpListener closed = new TcpListener(IPAddress.Loopback, 0);
			closed.Start();
			GameConfig.SERVER = "http://127.0.0.1:" + ((IPEndPoint)closed.LocalEndpoint).Port;
			closed.Stop();

			Assert.True(RunUntil(() => InScene("Reconnect")));
			PlayerLoop.Frame();
			GameObject.Find("MessagePopup/Popup").SendMessage("OnClickOk");
			Assert.True(RunUntil(() => InScene("Booting")));
		}

		[Fact]
		public void UnreachableCdnAsksAndBootsAgain()
		{
			Start("Booting");
			server.Cdn.Clear();
			Func<int> lists = () => server.Requests.FindAll(p => p.EndsWith(PatchManager.PATCH_FILE)).Count;

			Assert.True(RunUntil(() => lists() == 1 && GameObject.Find("MessagePopup/Popup") != null));
			GameObject.Find("MessagePopup/Popup").SendMessage("OnClickOk");
			Assert.True(RunUntil(() => lists() == 2));
			Assert.Empty(Api());
		}

		[Fact]
		public void BackInBootingAsksToQuitAndOkQuits()
		{
			Start("Booting");
			Input.PressKey(KeyCode.Escape);
			PlayerLoop.RunFrames(2);
			GameObject.Find("QuitPopup/Popup").SendMessage("OnClickOk");
			Assert.True(PlayerLoop.QuitRequested);
		}
	}
}
