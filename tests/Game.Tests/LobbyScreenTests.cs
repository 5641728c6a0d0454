using System;
using System.IO;
using System.Threading;
using UnityEngine;
using Xunit;
using static Game.Tests.NewPlayer;

namespace Game.Tests
{
	// The Lobby's own screen, from the boot through the host's scenes and the server stand-in: the ranking rows,
	// energy sent, the profile message, the energy timer, the login and weekly rewards, the ready panel.
	public class LobbyScreenTests : IDisposable
	{
		Stubs.GameServer server;
		const string Rows = "UiPanelManager/RankingPanel/Ranks/Grid/GridCell(Clone)#";

		public LobbyScreenTests()
		{
			NewPlayer.Start("lobbyscreen");
			server = Scenes.Start();
		}

		public void Dispose()
		{
			PlayerLoop.Reset();
			Scenes.Offline = false;
			server.Stop();
		}

		void Boot()
		{
			Application.LoadLevel("Booting");
			Assert.True(RunUntil(() => Application.loadedLevelName == "Lobby" && !Application.isLoadingLevel));
			PlayerLoop.RunFrames(30);
		}

		static void Press(string path, string message = "OnClick")
		{
			GameObject go = Send.Find(path);
			Assert.NotNull(go);
			go.SendMessage(message);
		}

		static T Find<T>(string path) where T : Component
		{
			return GameObject.Find(path).GetComponent<T>();
		}

		[Fact]
		public void EnergySentToAFriendShowsSentAndGoesToTheFriendsBox()
		{
			Boot();
			Assert.Equal("Friend1", Send.Find(Rows + "0").GetComponent<UserRankingCell>().userName.text);
			Press(Rows + "0/Energy/Send");
			Assert.Equal("Send energy to Friend1?", Find<EnergySendPopup>("Popups/EnergySendPopup").labelObj.text);
			Press("Popups/EnergySendPopup/Ok");

			Assert.True(RunUntil(() => Send.Find(Rows + "0/Energy/Send") == null));
			Assert.NotNull(Send.Find(Rows + "0/Energy/Sent"));
			Assert.Equal(LineMessageType.SOCIAL_ITEM_SEND, server.User.friendMessages[2001][0].messageType);
			Assert.NotNull(GameObject.Find("Popups/SendCompletePopup"));
		}

		[Fact]
		public void ProfileMessageWrittenOnTheOwnRowIsStored()
		{
			Boot();
			Press(Rows + "2/Write");
			Send.Find(Rows + "2/MessageInput").SendMessage("OnInput", "Run with me\n", SendMessageOptions.RequireReceiver);

			Assert.True(RunUntil(() => UserAccount.GetMyRanking().profile.msg == "Run with me"));
			Assert.Equal("Run with me", server.User.profileMessage);
		}

		[Fact]
		public void EnergyTimerRefillsOneEnergyWhenItsCoolTimeIsOver()
		{
			server.User.energy = 3;
			server.User.lastFreeItemTime = DateTime.Now.AddSeconds(-UserAccount.ENERGY_COOL_TIME + 1);
			Boot();

			Assert.True(RunUntil(() => UserAccount.Energy == 4));
			Assert.Contains(WPBase.API_INCREASE_COOLTIME_ITEM, server.Requests);
			Assert.Equal(4, server.User.energy);
			Assert.Contains(":", Find<CurrencyPanel>("UiPanelManager/CurrencyPanel").energyTimer.text);
		}

		[Fact]
		public void LoginRewardOfALaterDayOfTheWeekIsShownAndGivenOnce()
		{
			DateTime now = DateTime.Now;
			server.User.lastLogin = now.AddDays(-1);
			server.User.loginDays = 1;
			server.User.weekLoginCount = 1;
			int day = now.DayOfWeek == DayOfWeek.Monday ? 1 : 2;
			int gold = server.User.gold;
			Boot();

			Assert.Equal(day, UserAccount.WeekLoginCount);
			// the day's promotion comes first
			Assert.True(RunUntil(() => GameObject.Find("Popups/PromotionPopup") != null));
			Press("Popups/PromotionPopup", "OnClickClose");
			Assert.True(RunUntil(() => GameObject.Find("Popups/DailyRewardPopup") != null));
			int amount = day == 1 ? 500 : 1000;
			Assert.Equal("Day " + day + " login reward: Coins x" + amount, Find<DailyRewardPopup>("Popups/DailyRewardPopup").reward.text);
			Assert.Equal(gold + amount, server.User.gold);
			Assert.Equal(7, UserAccount.loginReward.Count);
		}

		[Fact]
		public void LastWeeksScoreRewardIsShownAndGivenOnce()
		{
			server.User.lastLogin = DateTime.Now.AddDays(-7);
			server.User.bestScore = 5000;
			server.User.weekBestScore = 5000;
			int gold = server.User.gold;
			Boot();
			Assert.True(RunUntil(() => server.User.prevWeekRewarded));

			WeeklyRankingPopup weekly = UiPanelManager.GetPanel<RankingPanel>().weeklyRankingPopup;
			Assert.True(RunUntil(() => weekly.rankCoinBonus.text == "500 Coins"));
			Assert.Equal("1 friends", weekly.friendSurpassCount.text);
			Assert.Equal(gold + 500 + 500, server.User.gold);	// the first day's login reward and the rank's coins
			Assert.Equal(5, server.User.activePoint);
			Assert.Equal(0, server.User.weekBestScore);
		}

		[Fact]
		public void ReadyWithABoosterChosenAndAnUpgradeLevelledUp()
		{
			Boot();
			Press("UiPanelManager/RankingPanel", "OnClickReady");
			Assert.True(RunUntil(() => UiPanelManager.GetPanel<ReadyPanel>().IsVisible()));
			ReadyPanel ready = UiPanelManager.GetPanel<ReadyPanel>();
			BoosterItemCell first = ready.itemGrid.GetCellComponent<BoosterItemCell>(0, 0);
			InGameItemData booster = ready.itemGrid.GetModel().GetValue(0, 0) as InGameItemData;

			Press("UiPanelManager/ReadyPanel/Items/ItemsCell(Clone)#0/Button");
			Assert.True(ready.itemGrid.GetCellComponent<BoosterItemCell>(0, 0).checkBox.IsOn());
			Assert.True(common.config.GamePrefs.GetBool(booster.itemId.ToString(), false));

			int gold = server.User.gold;
			Press("UiPanelManager/ReadyPanel/LevelUp/LevelUpButton");
			Assert.True(RunUntil(() => UserAccount.GetInGameItemData(ITEM_ID.UPGRADE_STAR).Level == 1));
			Assert.Equal(gold - 500, server.User.gold);
			Assert.Equal("Lv. 1", ready.levelUpView.level.text);
		}

		[Fact]
		public void LevellingUpWithoutEnoughGoldShowsTheAlertAndSendsNothing()
		{
			server.User.gold = 100;
			server.User.lastLoginReward = DateTime.Now.Date;	// today's login reward given already
			Boot();
			Press("UiPanelManager/RankingPanel", "OnClickReady");
			Assert.True(RunUntil(() => UiPanelManager.GetPanel<ReadyPanel>().IsVisible()));

			Press("UiPanelManager/ReadyPanel/LevelUp/LevelUpButton");
			PlayerLoop.RunFrames(30);
			Assert.NotNull(GameObject.Find("UiPanelManager/ReadyPanel/BuyingItemFailPopup"));
			Assert.DoesNotContain(WPBase.API_ITEM_LEVEL_UP, server.Requests);
			Assert.Equal(100, server.User.gold);
		}

		[Fact]
		public void LeavingTheLobbyWithTheMissionPopupOpenSendsNothingOnTheWayOut()
		{
			Boot();
			GameObject.Find("ToolBar").SendMessage("OnClickMission");
			Assert.True(RunUntil(() => GameObject.Find("Popups/MissionPopup") != null));

			StringWriter log = new StringWriter();
			TextWriter console = Console.Out;
			Console.SetOut(log);
			try
			{
				Application.LoadLevel("Reconnect");
				PlayerLoop.RunFrames(10);
			}
			finally
			{
				Console.SetOut(console);
			}
			Assert.Equal("Reconnect", Application.loadedLevelName);
			Assert.DoesNotContain("Exception", log.ToString());
		}

		[Fact]
		public void OfflineBootReachesTheLobbyWithoutAPatchOrAnError()
		{
			Scenes.Offline = true;
			StringWriter log = new StringWriter();
			TextWriter console = Console.Out;
			Console.SetOut(log);
			try
			{
				Boot();
				PlayerLoop.RunFrames(100);
			}
			finally
			{
				Console.SetOut(console);
			}
			Assert.Empty(server.Requests);
			Assert.DoesNotContain("Error", log.ToString());
		}

		[Fact]
		public void CharacterAndPetLevelUpAndWearingGoThroughTheServer()
		{
			server.User.items.Add(new UserItem(ITEM_ID.BROWN_DEFAULT));
			Boot();
			int gold = server.User.gold;
			bool charDone = false, petDone = false, worn = false;
			new ItemLevelUpRequest(UserAccount.GetUserCharData(ITEM_ID.CONY_DEFAULT), 2).Send(() => charDone = true);
			Assert.True(RunUntil(() => charDone));
			new ItemLevelUpRequest(UserAccount.GetUserPetData(ITEM_ID.SALLY_DEFAULT), 2).Send(() => petDone = true);
			Assert.True(RunUntil(() => petDone));
			Assert.Equal(2, server.Requests.FindAll(p => p == WPBase.API_ITEM_LEVEL_UP).Count);
			Assert.Equal(gold - 400, server.User.gold);	// the item table: 200 gold for level 2 of each
			Assert.Equal(2, UserAccount.GetUserCharData(ITEM_ID.CONY_DEFAULT).Level);
			Assert.Equal(2, UserAccount.GetUserPetData(ITEM_ID.SALLY_DEFAULT).Level);

			new ItemSelectionRequest(ITEM_ID.BROWN_DEFAULT, ITEM_ID.CONY_DEFAULT).Send(() => worn = true);
			Assert.True(RunUntil(() => worn));
			Assert.True(server.User.items.Find(i => i.itemId == ITEM_ID.BROWN_DEFAULT).wearItem);
			Assert.False(server.User.items.Find(i => i.itemId == ITEM_ID.CONY_DEFAULT).wearItem);
			Assert.Equal(ITEM_ID.BROWN_DEFAULT, UserAccount.SelectedGameCharID);
		}

		[Fact]
		public void RankingRowsShowTheWriteOnMineAndTheSendOnFriends()
		{
			Boot();
			Assert.NotNull(Send.Find(Rows + "0/Energy/Send"));
			Assert.Null(Send.Find(Rows + "0/Write"));
			Assert.Null(Send.Find(Rows + "0/MessageInput"));
			Assert.NotNull(Send.Find(Rows + "2/Write"));
			Assert.Null(Send.Find(Rows + "2/Energy"));
		}

		[Fact]
		public void ANewStartOnTheSameDataFolderIsTheSameUser()
		{
			server.User.gold = 1000;
			Boot();
			server.Stop();
			PlayerLoop.Reset();
			server = Scenes.Start();
			Boot();
			Assert.Equal(1500, UserAccount.Gold);	// the record read back: the first day's login reward given once
		}
	}
}
