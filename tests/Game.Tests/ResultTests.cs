using System;
using System.IO;
using System.Threading;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	// A run's end: the game data update on the server, the result scene, the way back to the Lobby; the tutorial.
	public class ResultTests : IDisposable
	{
		Stubs.GameServer server;

		public ResultTests()
		{
			PlayerLoop.Reset();
			PlayerLoop.DataFolder = Path.Combine(Path.GetTempPath(), "result-" + Guid.NewGuid().ToString("N"));
			server = Scenes.Start();
			Application.LoadLevel("Booting");
			Assert.True(RunUntil(() => InScene("Lobby")));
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

		// A run as /api/game/start leaves it (its token on both sides) and as the runner ends it: candies, coins, time.
		void EndOfRun(float candies, float coins, float seconds)
		{
			server.User.gameToken = UserAccount.gameToken = "run-1";
			GameInfo info = GameInfo.GetInstance();
			info.Init();
			GameObject player = new GameObject("Player");
			player.SetActive(false);
			info.player = player.AddComponent<Player>();
			info.CurCandyScore = candies;
			info.CurCoinScore = coins;
			info.Stamina = 1000f;
			info.Update(seconds);
		}

		void GameOver()
		{
			GameObject panel = new GameObject("UiGamePanelController");
			panel.AddComponent<UiGamePanelController>().gameOverObj = new GameObject("GameOver");
			foreach (string name in new[] { "PausePanel", "InGameUi" })
			{
				GameObject child = new GameObject(name);
				child.SetActive(false);
				child.transform.parent = panel.transform;
			}
			panel.transform.FindChild("PausePanel").gameObject.AddComponent<PausePanelBehaviour>();
			panel.transform.FindChild("InGameUi").gameObject.AddComponent<InGameUiController>();
			UiGamePanelController.Instance.Init();
			UiGamePanelController.Instance.SetGameOver();
		}

		// Ready, start, and the run under way after its countdown (the tutorial done before)
		void Run()
		{
			common.config.GamePrefs.SetBool(MissionManager.TUTORIAL_PREF, true);
			Assert.True(RunUntil(() => GameObject.Find("UiPanelManager/RankingPanel") != null));
			GameObject.Find("UiPanelManager/RankingPanel").SendMessage("OnClickReady");
			Assert.True(RunUntil(() => GameObject.Find("UiPanelManager/ReadyPanel") != null));
			GameObject.Find("UiPanelManager/ReadyPanel").SendMessage("OnClick_GameStart");
			Assert.True(RunUntil(() => InScene("MainGame")));
			Assert.True(RunUntil(() => GameObject.Find("UiGamePanelController/InGameUi/CountDownGroup") == null));
		}

		// Continue counts 3 (seconds of real time) and lets the run go on
		void Continue(PausePanelBehaviour pause)
		{
			pause.SendMessage("OnClick_Continue");
			Assert.True(pause.countdownObject.gameObject.activeSelf);
			Assert.True(RunUntil(() => Time.timeScale == 1f));
			Assert.False(pause.gameObject.activeSelf);
			Assert.False(GameInfo.GetInstance().Game_Pause);
		}

		[Fact]
		public void PauseButtonBackKeyAndBackgroundStopTheRunContinueGoesOnExitGivesUp()
		{
			Run();
			PausePanelBehaviour pause = UiGamePanelController.GetPanel<PausePanelBehaviour>();
			GameObject.Find("UiGamePanelController/InGameUi").SendMessage("OnClickPause");
			Assert.True(pause.gameObject.activeSelf);
			Assert.Equal(0f, Time.timeScale);
			float distance = GameInfo.GetInstance().GameDistance;
			PlayerLoop.RunFrames(10);
			Assert.Equal(distance, GameInfo.GetInstance().GameDistance);
			Continue(pause);
			Assert.True(RunUntil(() => GameInfo.GetInstance().GameDistance > distance));

			Input.PressKey(KeyCode.Escape);
			PlayerLoop.RunFrames(1);
			Assert.True(pause.gameObject.activeSelf);
			Continue(pause);

			PlayerLoop.Pause(true);
			Assert.True(pause.gameObject.activeSelf);
			Assert.Equal(0f, Time.timeScale);
			PlayerLoop.Pause(false);
			pause.SendMessage("OnClick_Exit");
			Assert.True(RunUntil(() => InScene("MainGame_Result")));
			Assert.Null(server.User.gameToken);
		}

		[Fact]
		public void GameOverSendsTheRunAndTheResultCountsItUpThenGoesToTheLobby()
		{
			int gold = server.User.gold;
			EndOfRun(2000f, 300f, 50f);
			int score = GameInfo.GetInstance().ScoreResult;
			int exp = GameInfo.GetInstance().ExpResult;
			GameOver();

			Assert.True(RunUntil(() => InScene("MainGame_Result")));
			Assert.Equal(gold + 300, server.User.gold);
			Assert.Equal(score, server.User.bestScore);
			Assert.Equal(exp, server.User.exp);
			Assert.Null(server.User.gameToken);
			GameResultPanel result = GameObject.Find("GameResultPanel").GetComponent<GameResultPanel>();
			Assert.True(RunUntil(() => result.score.GetComponent<UILabel>().text == score.ToString("N0")));
			Assert.True(result.newRecord.activeSelf);

			// OK on the result card, then the panel's OK goes on to LoadingLobby
			GameObject.Find("GameResultPanel/ResultPopup").SendMessage("OnClickOk");
			Assert.Null(PopupBehaviour.Peek());
			result.SendMessage("OnClickOk");
			Assert.False(result.gameObject.activeSelf);
			Assert.True(RunUntil(() => InScene("Lobby")));
			CurrencyPanel currency = GameObject.Find("UiPanelManager/CurrencyPanel").GetComponent<CurrencyPanel>();
			Assert.True(RunUntil(() => currency.coinLabel.GetComponent<UILabel>().text == (gold + 300).ToString("N0")));
		}

		[Fact]
		public void ABetterRunShowsTheRankItGainedAndTheLevelUpWithItsReward()
		{
			int ruby = server.User.ruby;
			EndOfRun(20000f, 0f, 250f);
			GameOver();

			Assert.True(RunUntil(() => PopupBehaviour.Peek() != null));
			Assert.Equal(2, server.User.level);
			Assert.Equal(ruby + 1, server.User.ruby);
			GameObject.Find("GameResultPanel/ResultPopup").SendMessage("OnClickOk");
			Assert.True(RunUntil(() => PopupBehaviour.Peek() is RankPopup));
			RankPopup rank = (RankPopup)PopupBehaviour.Peek();
			Assert.Equal(server.User.name, rank.upRanker.userName.text);
			Assert.Equal("Friend1", rank.downRanker.userName.text);
			rank.SendMessage("OnClickOk");
			Assert.True(RunUntil(() => PopupBehaviour.Peek() is AccountLevelUpPopup));
			AccountLevelUpPopup levelUp = (AccountLevelUpPopup)PopupBehaviour.Peek();
			Assert.Equal("2", levelUp.level.text);
		}
	}
}
