using System;
using System.IO;
using System.Threading;
using UnityEngine;
using Xunit;
using static Game.Tests.NewPlayer;

namespace Game.Tests
{
	// The tutorial: offered on a new user's first entry to the Lobby, played on taps, its quest's reward, skipped.
	public class TutorialTests : IDisposable
	{
		Stubs.GameServer server;

		public TutorialTests()
		{
			NewPlayer.Start("tutorial");
			common.config.GamePrefs.SetBool(MissionManager.TUTORIAL_PREF, false);	// a user whom the Lobby offers the tutorial
			server = Scenes.Start();
			Application.LoadLevel("Booting");
			Assert.True(RunUntil(() => InScene("Lobby")));
		}

		public void Dispose()
		{
			Time.timeScale = 1f;
			PlayerLoop.Reset();
			server.Stop();
		}

		// The Lobby's offer, accepted: through LoadingMainGame to the tutorial
		void AcceptTheOffer()
		{
			Assert.True(RunUntil(() => GameObject.Find("MessagePopup/Popup") != null));
			Assert.Equal(MessagePool.Get("tuto_open"), GameObject.Find("MessagePopup/Popup").GetComponent<PopupBehaviour>().labelObj.text);
			GameObject.Find("MessagePopup/Popup").SendMessage("OnClickOk");
			Assert.True(RunUntil(() => InScene("tutorial")));
		}

		[Fact]
		public void TheOfferedTutorialRunsOnTapsToItsRewardAndIsNotOfferedAgain()
		{
			int gold = server.User.gold;
			AcceptTheOffer();
			TutorialGameManager manager = GameObject.Find("GameManager").GetComponent<TutorialGameManager>();
			UISysFontLabel text = GameObject.Find("GameManager/ScreenTouch/Touch_Text").GetComponent<UISysFontLabel>();
			int taps = 0;
			Assert.True(RunUntil(() =>
			{
				if (Time.timeScale == 0f && !GameInfo.GetInstance().Tutorial_Skip)
				{
					GameObject.Find("InputPlayer").SendMessage("OnPress", true, SendMessageOptions.RequireReceiver);
					GameObject.Find("InputPlayer").SendMessage("OnPress", false, SendMessageOptions.RequireReceiver);
					(GameObject.Find("GameManager/ScreenTouch") ?? GameObject.Find("GameManager/SallyCut_IN")).SendMessage("OnClick");
					taps++;
				}
				return PopupBehaviour.Peek() != null && PopupBehaviour.Peek().name == "CoinReward";
			}, 20000));
			Assert.True(taps > 0);
			Assert.StartsWith("Reach the goal first", text.text);
			Assert.True(server.User.quests.Find(q => q.questId == MissionManager.INGAME_TUTORIAL).receiveRewardYn);
			Assert.Equal(gold + 1000, server.User.gold);
			PopupBehaviour reward = PopupBehaviour.Peek();
			Assert.Equal(MessagePool.Get("Get coin", 1000), reward.labelObj.text);

			reward.SendMessage("OnClickOk");
			Assert.True(RunUntil(() => InScene("Lobby")));
			Assert.False(MissionManager.Instance.IsInGameTutorialOpen());
		}

		[Fact]
		public void SkippingTheTutorialGoesBackToTheLobbyWithoutItsReward()
		{
			AcceptTheOffer();
			PlayerLoop.RunFrames(30);
			GameObject.Find("GameManager/SkipButton").SendMessage("Skip");
			Assert.True(RunUntil(() => InScene("Lobby")));
			Assert.False(server.User.quests.Find(q => q.questId == MissionManager.INGAME_TUTORIAL).receiveRewardYn);
			Assert.False(MissionManager.Instance.IsInGameTutorialOpen());
		}
	}
}
