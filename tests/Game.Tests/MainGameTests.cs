using System;
using System.IO;
using System.Threading;
using UnityEngine;
using Xunit;
using static Game.Tests.NewPlayer;

namespace Game.Tests
{
	// The runner: the host's MainGame scene, started from the Lobby's Ready panel through LoadingMainGame (the
	// character bundles, the map objects' prefabs and the sprite collections it hands on).
	public class MainGameTests : IDisposable
	{
		Stubs.GameServer server;
		GameInfo gameInfo;

		public MainGameTests()
		{
			server = InLobby("maingame");
			StartRun();
			gameInfo = GameInfo.GetInstance();
		}

		public void Dispose()
		{
			PlayerLoop.Reset();
			server.Stop();
		}

		static void Press(bool press)
		{
			GameObject.Find("InputPlayer").SendMessage("OnPress", press, SendMessageOptions.RequireReceiver);
		}

		static string Label(MonoBehaviour counter)
		{
			return counter.GetComponent<UILabel>().text;
		}

		// The count down, then the run on the floor as the map streams by: candies and coins counted on the labels,
		// the rivals off, a jump and a double jump on taps, back on the floor.
		[Fact]
		public void RunnerCountsDownRunsJumpsAndCollects()
		{
			InGameUiController hud = InGameUiController.Instance;
			Transform countdown = hud.transform.FindChild("CountDownGroup");
			PlayerLoop.RunFrames(1);
			Player player = Player.Instance;
			Assert.True(countdown.FindChild("#3").gameObject.activeSelf);
			Assert.True(RunUntil(() => countdown.FindChild("#2").gameObject.activeSelf));
			Assert.Equal(BaseObject.Obj_State.OS_NONE, player.State_vaule);
			Assert.Equal(0f, gameInfo.GameDistance);
			Assert.True(RunUntil(() => player.State_vaule == BaseObject.Obj_State.OS_MOVE));
			Assert.False(countdown.gameObject.activeSelf);
			Assert.True(hud.currencyObj.activeSelf);

			Assert.True(RunUntil(() => Label(hud.starLabel) != "" && Label(hud.coinLabel) != ""));
			Assert.Equal(((int)gameInfo.CurCandyScoreCache).ToString(), Label(hud.starLabel));
			Assert.True(RaceManager.Instance.ai_Runner[0].transform.position.x > 320f);

			Press(true);
			PlayerLoop.RunFrames(5);
			Assert.Equal(BaseObject.Obj_State.OS_JUMP, player.State_vaule);
			Press(false);
			Press(true);
			PlayerLoop.RunFrames(5);
			Assert.Equal(BaseObject.Obj_State.OS_JUMP1, player.State_vaule);
			Press(false);
			Assert.True(RunUntil(() => player.State_vaule == BaseObject.Obj_State.OS_MOVEEND));
			Assert.Equal(149f, player.transform.position.y);
			Assert.True(RunUntil(() => gameInfo.GameDistance > 3 * gameInfo.MapDistance));
			Assert.InRange(player.transform.position.y, 149f, 155f);
			Assert.False(gameInfo.IsCurDie(player.State_vaule));
			Assert.InRange(gameInfo.CurCandyScoreCache, 150f, 1000f);
		}

		// Candy groups eaten whole one after another: each is a perfect that adds to the combo, which the next group's
		// first candy keeps.
		[Fact]
		public void WholeCandyGroupsInARowAddUpTheCombo()
		{
			Assert.True(RunUntil(() => UnityEngine.Object.FindObjectOfType(typeof(Candy)) != null));
			Candy candy = (Candy)UnityEngine.Object.FindObjectOfType(typeof(Candy));
			Candy.ComboCnt = 0;
			candy.groupTotalCnt = 2;
			for (int group = 1; group <= 3; group++)
			{
				candy.groupID = 1000 + group;
				Assert.Equal(0, candy.TriggerAction());
				Assert.Equal(1, candy.TriggerAction());
			}
			Assert.Equal(3, Candy.ComboCnt);
		}

		// The obstacle takes stamina off, the check point gives some back.
		[Fact]
		public void ObstacleHitTakesStaminaAndTheCheckPointGivesItBack()
		{
			Assert.True(RunUntil(() => Player.Instance != null && Player.Instance.State_vaule == BaseObject.Obj_State.OS_MOVE));
			float last = gameInfo.Stamina;
			Assert.True(RunUntil(() => { bool hit = gameInfo.Stamina < last - 3f; last = gameInfo.Stamina; return hit; }));
			Assert.True(RunUntil(() => { bool up = gameInfo.Stamina > last + 3f; last = gameInfo.Stamina; return up; }));
			Assert.Equal(1f, gameInfo.GetMissionCounter()[MissionCountType.CheckPoint]);
		}

		// The five FEVER letters start the bonus time (the HUD's bonus group, the boss); at its end the map comes back
		// and the letters are cleared.
		[Fact]
		public void FeverLettersStartTheBonusTime()
		{
			Assert.True(RunUntil(() => gameInfo.GameState == GameInfo.GS_State.GS_FEVER));
			Assert.All(gameInfo.feverUI, letter => Assert.True(letter.FeverCk));
			Assert.True(InGameUiController.Instance.bonusTime.gameObject.activeSelf);
			Assert.True(RunUntil(() => Player.Instance.State_vaule == BaseObject.Obj_State.OS_MOVE));
			Input.touches = new Touch[] { new Touch { phase = TouchPhase.Ended } };
			PlayerLoop.RunFrames(1);
			Input.touches = new Touch[0];
			Assert.Equal(1, gameInfo.MiniGameCnt);
			Assert.True(RunUntil(() => gameInfo.GameState == GameInfo.GS_State.GS_NORMAL));
			Assert.All(gameInfo.feverUI, letter => Assert.False(letter.FeverCk));
			Assert.False(InGameUiController.Instance.bonusTime.gameObject.activeSelf);
		}

		// Stamina running out ends the game.
		[Fact]
		public void GameOverWhenStaminaRunsOut()
		{
			Assert.True(RunUntil(() => Player.Instance != null && Player.Instance.State_vaule == BaseObject.Obj_State.OS_MOVE));
			gameInfo.Stamina = 0.5f;
			Assert.True(RunUntil(() => gameInfo.GameState == GameInfo.GS_State.GS_GAMEOVER));
			Assert.True(gameInfo.IsCurDie(Player.Instance.State_vaule));
		}

		// A runner that doesn't jump the hole falls (the pet's rescue used up) and the game ends.
		[Fact]
		public void GameOverWhenTheRunnerFalls()
		{
			Assert.True(RunUntil(() => Player.Instance != null && Player.Instance.State_vaule == BaseObject.Obj_State.OS_MOVE));
			Player.Instance.SalvagedPetCnt = 0;
			Assert.True(RunUntil(() => gameInfo.GameState == GameInfo.GS_State.GS_GAMEOVER));
			Assert.True(Player.Instance.transform.position.y < -30f);
			Assert.Equal(0f, gameInfo.Stamina);
		}

		// A throw in the bonus time flies to the boss and hits it: the boss's HP (and its bar) down, a hit score; then
		// the bonus time ends (GameInfo's state outlives the test).
		[Fact]
		public void ThrowInTheBonusTimeHitsTheBoss()
		{
			Assert.True(RunUntil(() => gameInfo.GameState == GameInfo.GS_State.GS_FEVER && Player.Instance.State_vaule == BaseObject.Obj_State.OS_MOVE));
			float hp = BonusTime.GetStamina();
			Input.touches = new Touch[] { new Touch { phase = TouchPhase.Ended } };
			PlayerLoop.RunFrames(1);
			Input.touches = new Touch[0];
			Assert.True(RunUntil(() => gameInfo.HitScore > 0f, 30));
			Assert.True(BonusTime.GetStamina() < hp);
			Assert.True(InGameUiController.Instance.bonusTime.bossHp.sliderValue < 1f);
			Assert.True(RunUntil(() => gameInfo.GameState == GameInfo.GS_State.GS_NORMAL));
		}
	}
}
