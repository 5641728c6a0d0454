using System;
using System.IO;
using System.Threading;
using UnityEngine;
using Xunit;
using static Game.Tests.NewPlayer;

namespace Game.Tests
{
	// A run's end: the game data update on the server, the result scene, the way back to the Lobby; the tutorial.
	public class ResultTests : IDisposable
	{
		Stubs.GameServer server;

		public ResultTests()
		{
			server = InLobby("result");
		}

		public void Dispose()
		{
			PlayerLoop.Reset();
			server.Stop();
		}

		// The run ends: it lasted this long (the stamina runs out) with these candies and coins
		static void EndOfRun(float candies, float coins, float seconds)
		{
			GameInfo info = GameInfo.GetInstance();
			info.CurCandyScore = candies;
			info.CurCoinScore = coins;
			info.Stamina = seconds;
			info.Update(seconds);
		}

		// The Lobby's popups closed, Ready, start, and the run under way after its countdown (the tutorial done before)
		void Run()
		{
			Assert.True(RunUntil(() => GameObject.Find("UiPanelManager/RankingPanel") != null));
			int quiet = 0;
			Assert.True(RunUntil(() =>
			{
				if (PopupBehaviour.Peek() == null)
					return ++quiet > 60;
				quiet = 0;
				PopupBehaviour.Peek().SendMessage("OnClickClose");
				return false;
			}));
			StartRun();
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
			Run();
			int gold = server.User.gold;
			EndOfRun(2000f, 300f, 50f);
			int score = GameInfo.GetInstance().ScoreResult;
			int exp = GameInfo.GetInstance().ExpResult;

			Assert.True(RunUntil(() => InScene("MainGame_Result")));
			Assert.Equal(gold + 300, server.User.gold);
			Assert.Equal(score, server.User.bestScore);
			Assert.Equal(exp, server.User.exp);
			Assert.Null(server.User.gameToken);
			GameResultPanel result = GameObject.Find("GameResultPanel").GetComponent<GameResultPanel>();
			Assert.True(RunUntil(() => result.score.GetComponent<UILabel>().text == score.ToString("N0")));
			Assert.Equal((300).ToString("N0"), result.coin.GetComponent<UILabel>().text);

			// OK on the result card, then the panel's OK goes on to LoadingLobby and the Lobby
			GameObject.Find("GameResultPanel/ResultPopup").SendMessage("OnClickOk");
			Assert.Null(PopupBehaviour.Peek());
			result.SendMessage("OnClickOk");
			Assert.False(result.gameObject.activeSelf);
			Assert.True(RunUntil(() => InScene("Lobby")));
			CurrencyPanel currency = GameObject.Find("UiPanelManager/CurrencyPanel").GetComponent<CurrencyPanel>();
			Assert.True(RunUntil(() => currency.coinLabel.GetComponent<UILabel>().text == (gold + 300).ToString("N0")));
		}

		[Fact]
		public void ANewRecordShowsTheRankItGainedAndTheLevelUpWithItsReward()
		{
			Run();
			int ruby = server.User.ruby;
			EndOfRun(20000f, 0f, 250f);

			Assert.True(RunUntil(() => InScene("MainGame_Result") && PopupBehaviour.Peek() != null));
			Assert.Equal(2, server.User.level);
			Assert.Equal(ruby + 1, server.User.ruby);
			Assert.True(GameObject.Find("GameResultPanel/NewRecord").activeSelf);
			GameObject.Find("GameResultPanel/ResultPopup").SendMessage("OnClickOk");
			Assert.True(RunUntil(() => PopupBehaviour.Peek() is RankPopup));
			RankPopup rank = (RankPopup)PopupBehaviour.Peek();
			Assert.Equal(server.User.name, rank.upRanker.userName.text);
			Assert.Equal("Friend1", rank.downRanker.userName.text);
			rank.SendMessage("OnClickOk");
			Assert.True(RunUntil(() => PopupBehaviour.Peek() is AccountLevelUpPopup));
			AccountLevelUpPopup levelUp = (AccountLevelUpPopup)PopupBehaviour.Peek();
			Assert.Equal("2", levelUp.level.text);
			levelUp.SendMessage("OnClickOk");

			// the new best score shared on the timeline
			GameObject.Find("GameResultPanel").SendMessage("OnClickShareBestScore");
			GameObject.Find("GameResultPanel/TimelinePopup").SendMessage("OnClickOk");
			Assert.True(RunUntil(() => server.Timeline.Count == 1));
			Assert.Equal(GameInfo.GetInstance().ScoreResult, server.Timeline[0].obj);
			Assert.True(RunUntil(() => GameObject.Find("MessagePopup/Popup") != null));
			Assert.Equal(MessagePool.Get("Timeline send complete"), GameObject.Find("MessagePopup/Popup").GetComponent<PopupBehaviour>().labelObj.text);
		}

		[Fact]
		public void RetryGoesBackToTheLobbysReadyPanel()
		{
			Run();
			EndOfRun(2000f, 0f, 10f);
			int score = GameInfo.GetInstance().ScoreResult;
			Assert.True(RunUntil(() => InScene("MainGame_Result") && PopupBehaviour.Peek() != null));
			GameResultPanel result = GameObject.Find("GameResultPanel").GetComponent<GameResultPanel>();
			Assert.True(RunUntil(() => result.score.GetComponent<UILabel>().text == score.ToString("N0")));
			result.SendMessage("OnClickRetry");
			Assert.True(RunUntil(() => InScene("Lobby")));
			Assert.True(RunUntil(() => GameObject.Find("UiPanelManager/ReadyPanel") != null));
		}

		[Fact]
		public void AnUnknownGameTokenAsksAgainAndGivesUpToTheLobby()
		{
			Run();
			server.User.gameToken = "another-game";
			EndOfRun(2000f, 300f, 10f);
			Assert.True(RunUntil(() => GameObject.Find("ConfirmPopup/Popup") != null));
			PopupBehaviour confirm = GameObject.Find("ConfirmPopup/Popup").GetComponent<PopupBehaviour>();
			Assert.True(RunUntil(() => confirm.labelObj.text == MessagePool.Get("Network unstable", -60016)));
			GameObject.Find("ConfirmPopup/Popup").SendMessage("OnClickCancel");
			Assert.True(RunUntil(() => InScene("Lobby")));
			Assert.Equal(0, server.User.bestScore);
		}

		[Fact]
		public void TheRunsJumpsAndOnePlayGoToTheOpenQuestsOfTheirKindUpToTheirThreshold()
		{
			Run();
			for (int i = 0; i < 12; i++)
				GameInfo.GetInstance().IncrementMissionCnt(MissionCountType.Jump);
			EndOfRun(2000f, 0f, 10f);
			Assert.True(RunUntil(() => InScene("MainGame_Result")));
			Assert.Equal(1, server.User.quests.Find(q => q.questId == 1001).point);
			Assert.Equal(10, server.User.quests.Find(q => q.questId == 1009).point);
			Assert.True(server.User.quests.Find(q => q.questId == 1009).completeYn);
		}
	}
}
