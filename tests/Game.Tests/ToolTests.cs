using System;
using System.IO;
using System.Threading;
using UnityEngine;
using Xunit;
using static Game.Tests.NewPlayer;

namespace Game.Tests
{
	// The developer tools: the test scenes as the host builds them, their OnGUI buttons pressed by label, the cheat
	// login, the Lobby's reset and the tile editor's example.
	public class ToolTests : IDisposable
	{
		Stubs.GameServer server;

		public ToolTests()
		{
			NewPlayer.Start("tools");
			server = Scenes.Start();
		}

		// the map test (test0..2) plays offline from Resources, as its MapTestInitGame sets for the whole player
		public void Dispose()
		{
			PlayerLoop.Reset();
			server.Stop();
			GameConfig.DOWNLOAD_ASSET = true;
			BootStrapBehaviour.isOffLineMode = false;
			UiGamePanelController.isOffLineMode = false;
		}

		// what the game prints while f runs
		static string Printed(Action f)
		{
			TextWriter console = Console.Out;
			StringWriter output = new StringWriter();
			Console.SetOut(output);
			try
			{
				f();
			}
			finally
			{
				Console.SetOut(console);
			}
			return output.ToString();
		}

		// The map loader's button, without what an earlier test's game left (its downloads, its boosters), which a new
		// player wouldn't hold
		static void PressMapTest(string button)
		{
			CommonResource.GetInstance().Clear();
			UserAccount.usedItemList.Clear();
			Application.LoadLevel("TestLoadMap");
			PlayerLoop.Frame();
			GUI.Press(button);
			PlayerLoop.Frame();
		}

		// The map loader's button loads a map test, whose runner (MapTestInitGame's James the hero) runs on the map
		// with its objects and sprite collections from Resources, collecting candies.
		[Fact]
		public void MapTestRunsTheRunnerOnTheMapFromResources()
		{
			PressMapTest("Scene2");
			Assert.True(RunUntil(() => InScene("test0")));
			Assert.True(RunUntil(() => Player.Instance != null && Player.Instance.State_vaule == BaseObject.Obj_State.OS_MOVE));
			Assert.Equal(ITEM_ID.JAMES_HERO, UserAccount.SelectedGameCharID);
			Assert.True(RunUntil(() => GameInfo.GetInstance().CurCandyScoreCache > 100f));
		}

		[Fact]
		public void GuiPressNamingNoButtonPressesNothing()
		{
			Application.LoadLevel("TestLoadMap");
			PlayerLoop.Frame();
			GUI.Press("Scene9");
			PlayerLoop.RunFrames(3);
			GUI.Press("Scene0");	// the wrong press is forgotten, not kept for a later button
			PlayerLoop.Frame();
			Assert.True(RunUntil(() => InScene("test1")));
		}

		[Fact]
		public void TestPatcherGetsTheListedFileFromTheCdnIntoItsTexture()
		{
			Application.LoadLevel("TestPatcher");
			PlayerLoop.Frame();
			TestPatcher test = GameObject.Find("TestPatcher").GetComponent<TestPatcher>();
			GUI.Press("getfile");

			Assert.True(RunUntil(() => test.texture.mainTexture.width == 1));
			Assert.Contains("/files/attach/images/sample.jpg", server.Requests);
			Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "test", "sample.jpg")));
		}

		[Fact]
		public void ParticleTestDownloadsItsMovieOnceFromTheLocalStandIn()
		{
			string movie = Path.Combine(Application.persistentDataPath, "TestMovie.mp4");
			Application.LoadLevel("TestParticleEffects");
			Assert.True(RunUntil(() => File.Exists(movie)));

			Application.LoadLevel("TestParticleEffects");
			PlayerLoop.RunFrames(5);
			Assert.Single(server.Requests, p => p.EndsWith(".mp4"));
		}

		[Fact]
		public void LineSdkTestMenuLogsInAndPurchasesUnpaid()
		{
			Application.LoadLevel("TestMenu");
			PlayerLoop.Frame();
			string printed = Printed(() =>
			{
				foreach (string button in new[] { "Login", "Line Login", "<Back", "Billing", "Reserver And Purchase" })
				{
					GUI.Press(button);
					PlayerLoop.Frame();
				}
			});
			Assert.Contains("encryptedInfo:test-encrypted-info", printed);
			Assert.Contains("Fail:{\"message\":\"cancelled\"}", printed);
		}

		[Fact]
		public void CheatSceneLogsInAsItsMemberAndShowsTheCurrencies()
		{
			server.User.gold = 4321;
			Application.LoadLevel("Cheat");

			Assert.True(RunUntil(() => server.Requests.Contains(WPBase.API_GET_ITEM_LIST) && GameObject.Find("CurrencyPanel/Coin").GetComponent<UILabel>().text == "4,321"));
			Assert.Equal(4105000000074582, server.User.memberNo);
			Assert.Equal(4105000000074582, UserAccount.memberNo);
		}

		[Fact]
		public void CurrencyPanelRefillsEnergyByItsCoolTime()
		{
			server.User.energy = 2;
			server.User.lastFreeItemTime = DateTime.Now.AddSeconds(-UserAccount.ENERGY_COOL_TIME * 2 - 30);
			Application.LoadLevel("Cheat");
			// the login tells no cool time left: the panel asks as soon as the item list shows energy short
			Assert.True(RunUntil(() => server.User.energy == 4 && UserAccount.Energy == 4));
			Assert.True(GameObject.Find("CurrencyPanel/Energy3").GetComponent<EnergySlot>().IsOn());
			Assert.False(GameObject.Find("CurrencyPanel/Energy4").GetComponent<EnergySlot>().IsOn());
		}

		[Fact]
		public void LobbyResetAsksThenResetsTheRecordClearsPrefsAndQuits()
		{
			Application.LoadLevel("Booting");
			Assert.True(RunUntil(() => InScene("Lobby")));
			server.User.gold = 1;
			GameObject currency = GameObject.Find("UiPanelManager/CurrencyPanel");

			currency.SendMessage("OnClickInitUser");
			GameObject.Find("ConfirmPopup/Popup").SendMessage("OnClickCancel");
			PlayerLoop.RunFrames(2);
			Assert.False(PlayerLoop.QuitRequested);
			Assert.Equal(0, PlayerPrefs.GetInt("very_first_login", -1));

			currency.SendMessage("OnClickInitUser");
			GameObject.Find("ConfirmPopup/Popup").SendMessage("OnClickOk");
			Assert.True(PlayerLoop.QuitRequested);
			Assert.Equal(-1, PlayerPrefs.GetInt("very_first_login", -1));
			Assert.True(RunUntil(() => server.User.gold == new Stubs.UserRecord().gold));
		}

		[Fact]
		public void TileEditorSavesLoadsBackAndExportsAtUniquePaths()
		{
			string printed = Printed(() => Assert.Equal(0, TileEditor.Run()));
			Assert.Contains("loaded back: True, 2 groups", printed);
			Assert.Contains("floor0 Floor at (128.0, 64.0, 0.0) width 64: tile0 x=32, tile1 x=96, tile2 x=160", printed);
			Assert.Equal(2, Directory.GetFiles(Path.Combine(PlayerLoop.DataFolder, "Assets", "MapPrefabs")).Length);
		}

		// A map test's run ends offline in Map_Run, the map test's run again
		[Fact]
		public void MapTestRunEndsInANewRun()
		{
			PressMapTest("Scene0");
			Assert.True(RunUntil(() => InScene("test1")));
			Assert.True(RunUntil(() => InScene("Map_Run")));
			Assert.True(RunUntil(() => Player.Instance != null && Player.Instance.State_vaule == BaseObject.Obj_State.OS_MOVE));
		}

		// The sprite patch's bundle (a file on its developer's drive) comes from the CDN stand-in: the sprite shows bg_s
		[Fact]
		public void TestPatcherSpritePatchShowsBgFromTheCdn()
		{
			Application.LoadLevel("TestPatcher");
			PlayerLoop.Frame();
			TestPatcher test = GameObject.Find("TestPatcher").GetComponent<TestPatcher>();
			GUI.Press("sprite patch");

			Assert.True(RunUntil(() => test.sprite.Collection != null));
			Assert.Equal("bg_s", test.sprite.GetCurrentSpriteDef().name);
			Assert.Contains("/svn/bg.asset", server.Requests);
		}
	}
}
