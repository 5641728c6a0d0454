using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using UnityEngine;
using Xunit;
using static Game.Tests.NewPlayer;

namespace Game.Tests
{
	// The lobby's popups (missions, mailbox, invitations, gift box, settings, member info, promotions, active
	// points): booted into the Lobby with the host's scenes and the server stand-in, their buttons pressed.
	public class LobbyPopupTests : IDisposable
	{
		Stubs.GameServer server;

		public LobbyPopupTests()
		{
			NewPlayer.Start("lobbypopups");
			Scenes.Offline = false;
			server = Scenes.Start();
		}

		public void Dispose()
		{
			PlayerLoop.Reset();
			server.Stop();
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
			common.config.GamePrefs.SetBool(MissionManager.TUTORIAL_PREF, false);
			server.User.level = 10;
			Lobby();
			// a new user: the quest sheet's first quest of each kind, the hidden tutorial quest open
			Assert.True(MissionManager.Instance.IsInGameTutorialOpen());
			int gold = server.User.gold;

			GameObject.Find("ToolBar").SendMessage("OnClickMission");
			MissionPopup popup = Find<ToolBar>("ToolBar").missionPopup;
			Assert.True(RunUntil(() => popup.gameObject.activeSelf && popup.grid.components.Length > 0));
			Assert.Equal(8, popup.grid.components.Length);
			MissionCell level = Array.Find(popup.grid.GetComponentsInChildren<MissionCell>(), c => c.mission.text == "level x10");
			Assert.Equal("[53F028]10[FFFFFF]/10", level.progressText.text);

			level.receiveButton.gameObject.SendMessage("OnClick");
			Assert.True(RunUntil(() => server.User.gold == gold + 100));
			Assert.True(RunUntil(() => MissionManager.Instance.IsOpen(1058)));
			Assert.False(MissionManager.Instance.IsOpen(1057));
			Assert.Equal(gold + 100, UserAccount.GetItemCount(ITEM_ID.GAME_MONEY));
		}

		[Fact]
		public void MailboxListsTheMessagesAndAcceptsTheGiftAndTheFriendsEnergy()
		{
			Lobby();
			int energy = server.User.energy;
			GameObject.Find("ToolBar").SendMessage("OnClickMessage");
			MessageBox box = UiPanelManager.GetPanel<MessageBox>();
			Assert.True(RunUntil(() => box.gameObject.activeSelf && box.grid.components.Length == 2));
			MessageBoxCell[] cells = box.grid.GetComponentsInChildren<MessageBoxCell>();

			cells[0].buttonMethod.gameObject.SendMessage("OnClick");
			Assert.True(RunUntil(() => server.User.messages.Count == 1));
			Assert.Equal(2, server.User.items.Find(i => i.itemId == ITEM_ID.BOOSTER_MAGNET).amount);
			Assert.True(RunUntil(() => !cells[0].buttonMethod.gameObject.activeSelf));

			cells[1].buttonMethod.gameObject.SendMessage("OnClick");
			Assert.True(box.acceptPopup.gameObject.activeSelf);
			box.acceptPopup.transform.Find("No").gameObject.SendMessage("OnClick");
			Assert.True(RunUntil(() => server.User.messages.Count == 0));
			Assert.Equal(energy + 1, server.User.energy);
			Assert.False(box.acceptPopup.gameObject.activeSelf);

			box.gameObject.SendMessage("OnClickAcceptAll");
			Assert.True(box.acceptAllPopup.gameObject.activeSelf);
		}

		[Fact]
		public void InvitingAFriendRewardsAndCountsIt()
		{
			Lobby();
			int gold = server.User.gold;
			UiPanelManager.GetPanel<RankingPanel>().gameObject.SendMessage("OnClickEvent");
			GameObject.Find("MessagePopup/Popup").SendMessage("OnClickOk");
			InviteFriendPopup invite = UiPanelManager.GetPanel<RankingPanel>().invitePopup;
			Assert.True(RunUntil(() => invite.gameObject.activeSelf && invite.friendsGrid.components.Length == 2));

			invite.friendsGrid.GetComponentsInChildren<InviteFriendCell>()[0].inviteButton.gameObject.SendMessage("OnClick");
			invite.transform.Find("ConfirmInvite").gameObject.SendMessage("OnClickOk");
			Assert.True(RunUntil(() => invite.inviteCount.text == "1"));
			Assert.Equal(gold + 100, server.User.gold);
			Assert.True(server.User.invited.ContainsKey("U0000line1"));
			Assert.Equal(1, UserAccount.todayInviteCount);
		}

		[Fact]
		public void GiftBoxSpendsHundredActivePointsOnTheSocialSlot()
		{
			server.User.activePoint = 100;
			Lobby();
			ToolBar toolbar = Find<ToolBar>("ToolBar");
			toolbar.SendMessage("OnClickGift");
			Assert.True(RunUntil(() => toolbar.giftBoxPopup.gameObject.activeSelf));
			Assert.Equal("[53f028]0[ffffff]/100", toolbar.giftBoxPopup.gaugeLabel.text);

			toolbar.giftBoxPopup.SendMessage("OnClickGet");
			Assert.True(RunUntil(() => Asked(WPBase.API_GACHA_RUN) == 1 && UserAccount.ActivePoint == 0));
			Assert.Equal(0, server.User.activePoint);
		}

		[Fact]
		public void GiftBoxWithoutHundredPointsSaysSoAndAsksNothing()
		{
			Lobby();
			ToolBar toolbar = Find<ToolBar>("ToolBar");
			toolbar.SendMessage("OnClickGift");
			Assert.True(RunUntil(() => toolbar.giftBoxPopup.gameObject.activeSelf));
			toolbar.giftBoxPopup.SendMessage("OnClickGet");
			PlayerLoop.RunFrames(5);
			Assert.Equal(MessagePool.Get("FP_100"), Find<MessagePopup>("MessagePopup").popup.labelObj.text);
			Assert.Equal(0, Asked(WPBase.API_GACHA_RUN));
		}

		[Fact]
		public void SettingsSwitchesKeepTheirStateAndTellTheServer()
		{
			Lobby();
			GameObject.Find("ToolBar/Settings").SendMessage("OnClick");
			PlayerLoop.RunFrames(1);
			ConfigPopup config = Find<ConfigPopup>("Popups/ConfigPopup");
			Assert.True(config.message.IsOn());

			config.SendMessage("OnClickMessage");
			Assert.True(RunUntil(() => Asked(WPBase.API_LINE_MESSAGE_RECEIVE) == 1));
			Assert.False(server.User.lineMessageReceive);
			config.SendMessage("OnClickBGM");
			Assert.False(ConfigPopup.IsBgm());
			Assert.False(ConfigPopup.IsMessage());
			config.SendMessage("OnClickPush");
			Assert.False(ConfigPopup.IsPush());

			// the tutorial again, through the loading scene
			config.SendMessage("OnClickTutorial");
			Assert.Equal("tutorial", PreloadedPool.Instance.sceneName);
			Assert.True(RunUntil(() => Application.loadedLevelName == "LoadingMainGame"));
		}

		[Fact]
		public void PromotionShowsOnceADay()
		{
			Lobby();
			PromotionPopup promotion = UiPanelManager.GetPanel<RankingPanel>().promotionPopup;
			Assert.True(RunUntil(() => promotion.gameObject.activeSelf && promotion.promotionUrl.mainTexture != null));
			promotion.gameObject.SendMessage("OnActivate", true, SendMessageOptions.RequireReceiver);
			promotion.SendMessage("OnClickClose");
			Assert.False(promotion.gameObject.activeSelf);

			// the history file keeps it hidden for the rest of the day
			LinePartyPromotion.Promotions history;
			using (FileStream fs = File.OpenRead(Path.Combine(Application.persistentDataPath, "p_r_s")))
				history = (LinePartyPromotion.Promotions)new PromotionSerializer().Deserialize(fs, null, typeof(LinePartyPromotion.Promotions));
			LinePartyPromotion.PromotionInfo info = Assert.Single(history.promotionList);
			Assert.EndsWith("promotion/event.png", info.id);
			Assert.False(info.show);
			Assert.Equal(DateTime.Today.ToString(), info.date);
		}

		[Fact]
		public void CharacterOfALevelConditionIsUnlockedOnceTheUserHasThatLevel()
		{
			const string CELL = "UiPanelManager/StorePopup/CharTab/Grid/GridCell(Clone)#3";
			server.User.level = 5;
			Lobby();
			UiPanelManager.GetPanel<RankingPanel>().gameObject.SendMessage("OnClickCharStore");
			Assert.True(RunUntil(() => Send.Find(CELL) != null));
			Transform cell = Send.Find(CELL).transform;
			Assert.Equal(5, UserAccount.Level);
			Assert.False(cell.Find("Locked").gameObject.activeSelf);
			Assert.True(cell.Find("Unlocked").gameObject.activeSelf);
		}

		[Fact]
		public void PromotionsDontShowCheckboxReachesTheHistory()
		{
			Lobby();
			PromotionPopup promotion = UiPanelManager.GetPanel<RankingPanel>().promotionPopup;
			Assert.True(RunUntil(() => promotion.gameObject.activeSelf));
			Send.Find("Popups/PromotionPopup/DontShow").SendMessage("OnClick");
			promotion.SendMessage("OnClickClose");

			LinePartyPromotion.Promotions history;
			using (FileStream fs = File.OpenRead(Path.Combine(Application.persistentDataPath, "p_r_s")))
				history = (LinePartyPromotion.Promotions)new PromotionSerializer().Deserialize(fs, null, typeof(LinePartyPromotion.Promotions));
			Assert.False(Assert.Single(history.promotionList).show);
		}
	}
}
