using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;
using static Game.Tests.NewPlayer;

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

		// Frames until done holds (a WWW reads on another thread), at most 3000 frames
		static void RunUntil(System.Func<bool> done)
		{
			for (int i = 0; i < 3000 && !done(); i++)
			{
				PlayerLoop.RunFrames(1);
				System.Threading.Thread.Sleep(5);
			}
		}

		static void EnglishMessages()
		{
			MessagePool.Instance.Init(Table("message_table.xls"));
			MessagePool.Instance.SetTranslation(SystemLanguage.Korean, SystemLanguage.English);
		}

		[Fact]
		public void MessagePoolAnswersLabelSetupFromTheTable()
		{
			NewPlayer.Start("lobby");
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
			NewPlayer.Start("lobby");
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
			NewPlayer.Start("lobby");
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
			Assert.True(PopupBehaviour.Peek() == null);
		}

		[Fact]
		public void GuestLoginPopupLogsOutOfLineAndBootsAgain()
		{
			NewPlayer.Start("lobby");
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
			Assert.Equal(0, PlayerPrefs.GetInt("tutorial_done", 0));
			Assert.True(booting);
		}

		[Fact]
		public void EnergySendPopupLoadsTheFriendThumbnailThroughThePatcher()
		{
			NewPlayer.Start("lobby");
			EnglishMessages();
			// A 4x2 PNG picture of the friend, at a file:// URL
			byte[] png = new Texture2D(1, 1).EncodeToPNG();
			png[19] = 4;
			png[23] = 2;
			string file = Path.Combine(PlayerLoop.DataFolder, "friend.png");
			File.WriteAllBytes(file, png);

			GameObject patch = new GameObject("PatchManager");
			PatchManager patchManager = patch.AddComponent<PatchManager>();
			GameObject patcherObject = Child(patch, "Patcher");
			patcherObject.AddComponent<AsyncTextureLoader>();
			patchManager.patcher = patcherObject.AddComponent<Patcher>();

			GameObject panel = new GameObject("EnergySendPopup");
			EnergySendPopup popup = panel.AddComponent<EnergySendPopup>();
			popup.labelObj = Child(panel, "Label").AddComponent<UISysFontLabel>();
			popup.sendStatus = Child(panel, "Status").AddComponent<UISysFontLabel>();
			popup.thumbnail = Child(panel, "Thumbnail").AddComponent<UITexture>();
			popup.popup = panel.AddComponent<Popup>();
			popup.popup.methodCall = new common.util.MethodCall[] { Child(panel, "Ok").AddComponent<common.util.MethodCall>() };
			RankingData friend = new RankingData { name = "Brown", imageURL = "file://" + file };
			popup.ShowPanel(friend);
			Assert.Same(friend, popup.popup.methodCall[0].methodParam);
			RunUntil(() => popup.thumbnail.mainTexture != null);

			Texture loaded = popup.thumbnail.mainTexture;
			Assert.NotNull(loaded);
			Assert.Equal(4, loaded.width);
			Assert.Equal(2, loaded.height);
		}
	}
}
