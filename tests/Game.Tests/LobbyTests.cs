using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	// The lobby's managers and widgets, through the game's own scripts that use them.
	public class LobbyTests
	{
		// A table of 005_Assets/Tables (found from this file's place in the tree)
		static byte[] Table(string name, [CallerFilePath] string here = "")
		{
			return File.ReadAllBytes(Path.Combine(Path.GetDirectoryName(here), "..", "..", "005_Assets", "Tables", name));
		}

		static GameObject Child(GameObject parent, string name)
		{
			GameObject go = new GameObject(name);
			go.transform.parent = parent.transform;
			return go;
		}

		static void EnglishMessages()
		{
			MessagePool.Instance.Init(Table("message_table.xls"));
			MessagePool.Instance.SetTranslation(SystemLanguage.Korean, SystemLanguage.English);
		}

		[Fact]
		public void MessagePoolAnswersLabelSetupFromTheTable()
		{
			PlayerLoop.Reset();
			EnglishMessages();
			GameObject go = new GameObject("QuitLabel");
			LabelSetup setup = go.AddComponent<LabelSetup>();
			setup.label = go.AddComponent<UISysFontLabel>();
			setup.messageId = "application quit";
			PlayerLoop.RunFrames(1);
			Assert.Equal("Quit the game?", setup.label.text);
			Assert.Equal("no such key", MessagePool.Get("no such key"));
		}

		[Fact]
		public void DailyRewardPopupListsTheWeekRewardsInItsGrid()
		{
			PlayerLoop.Reset();
			EnglishMessages();
			UserAccount.WeekLoginCount = 2;
			UserAccount.loginReward = new List<QuestReward> {
				new QuestReward { itemId = (int)ITEM_ID.GAME_MONEY, amount = 500, questId = 1 },
				new QuestReward { itemId = (int)ITEM_ID.FREE_RUBY, amount = 3, questId = 2 },
			};
			GameObject cell = new GameObject("RewardCell");
			DailyRewardCell prefab = cell.AddComponent<DailyRewardCell>();
			prefab.day = Child(cell, "Day").AddComponent<UILabel>();
			prefab.bg = new GameObject[] { Child(cell, "Past"), Child(cell, "Today"), Child(cell, "Next") };
			prefab.reward = Child(cell, "Icon").AddComponent<UISprite>();
			prefab.check = Child(cell, "Check");
			prefab.count = Child(cell, "Count").AddComponent<UILabel>();
			cell.SetActive(false);

			GameObject panel = new GameObject("DailyRewardPopup");
			DailyRewardPopup popup = panel.AddComponent<DailyRewardPopup>();
			popup.grid = Child(panel, "Grid").AddComponent<UIGridLayout>();
			popup.grid.cellPrefab = cell;
			popup.grid.cellSize = new Vector2(120f, 150f);
			popup.reward = Child(panel, "Reward").AddComponent<UISysFontLabel>();
			popup.rewardIcon = new GameObject[] { Child(panel, "Coin"), Child(panel, "Ruby"), Child(panel, "Hp"), Child(panel, "Ticket") };
			popup.ShowPanel();

			UIGridLayout grid = popup.grid;
			Assert.Equal(2, grid.components.Length);
			Assert.Equal(2, grid.GetColumnCount());
			DailyRewardCell day2 = grid.GetCellComponent<DailyRewardCell>(0, 1);
			Assert.Equal("x 3", day2.count.text);
			Assert.Equal("daily_ruby", day2.reward.spriteName);
			Assert.Equal(120f, grid.GetCell(0, 1).localPosition.x);
			Assert.True(day2.gameObject.activeSelf);
			Assert.True(popup.rewardIcon[1].activeSelf);
			Assert.StartsWith("Day 2 login reward", popup.reward.text);
		}

		[Fact]
		public void ConfirmPopupRunsItsOkActionWhenOkIsPressed()
		{
			PlayerLoop.Reset();
			GameObject go = new GameObject("ConfirmPopup");
			ConfirmPopup confirm = go.AddComponent<ConfirmPopup>();
			GameObject panel = Child(go, "Popup");
			confirm.popup = panel.AddComponent<PopupBehaviour>();
			confirm.popup.labelObj = Child(panel, "Label").AddComponent<UISysFontLabel>();
			confirm.popup.popup = panel.AddComponent<Popup>();
			bool reset = false;
			ConfirmPopup.ShowMessage("Reset user's all record?", () => reset = true);
			Assert.True(panel.activeSelf);
			Assert.Same(confirm.popup, PopupBehaviour.Peek());
			panel.SendMessage("OnClickOk");
			Assert.True(reset);
			Assert.False(panel.activeSelf);
			Assert.Null(PopupBehaviour.Peek());
		}

		[Fact]
		public void GuestLoginPopupLogsOutOfLineAndBootsAgain()
		{
			PlayerLoop.Reset();
			bool booting = false;
			PlayerLoop.RegisterScene("Booting", () => booting = true);
			bool loggedIn = false;
			LineManager.Instance.Login(ok => loggedIn = ok);
			PlayerLoop.RunFrames(1);
			Assert.True(loggedIn);
			Assert.True(LineManager.Instance.IsLineLogin);
			PlayerPrefs.SetInt("tutorial_done", 1);

			GameObject go = new GameObject("GuestLoginPopup");
			go.AddComponent<GuestLoginPopup>().labelObj = go.AddComponent<UISysFontLabel>();
			go.SendMessage("OnClickOk");
			PlayerLoop.RunFrames(2);
			Assert.False(LineManager.Instance.IsLineLogin);
			Assert.False(PlayerPrefs.HasKey("tutorial_done"));
			Assert.True(booting);
		}
	}
}
