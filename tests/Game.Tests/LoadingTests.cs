using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using UnityEngine;
using Xunit;
using static Game.Tests.NewPlayer;

namespace Game.Tests
{
	// A game's start: the Ready panel's start button, the server's game start, LoadingMainGame's preload, MainGame.
	public class LoadingTests : IDisposable
	{
		Stubs.GameServer server;

		public LoadingTests()
		{
			server = InLobby("loading");
		}

		public void Dispose()
		{
			PlayerLoop.Reset();
			server.Stop();
		}

		// Ready with a booster chosen, then the start button
		void Start(ITEM_ID booster = ITEM_ID.BOOSTER_START_DASH)
		{
			common.config.GamePrefs.SetBool(booster.ToString(), true);
			PlayerLoop.RunFrames(1);
			GameObject.Find("UiPanelManager/RankingPanel").SendMessage("OnClickReady");
			Assert.True(RunUntil(() => GameObject.Find("UiPanelManager/ReadyPanel") != null));
			GameObject.Find("UiPanelManager/ReadyPanel").SendMessage("OnClick_GameStart");
		}

		[Fact]
		public void GameStartSpendsEnergyBuysTheBoosterPreloadsAndLoadsTheMainGame()
		{
			int gold = server.User.gold;
			int energy = server.User.energy;
			Start();

			Assert.True(RunUntil(() => InScene("LoadingMainGame")));
			Assert.Equal(energy - 1, server.User.energy);
			Assert.Equal(gold - GameData.GetInGameItemInfo(ITEM_ID.BOOSTER_START_DASH).Gold, server.User.gold);
			Assert.Equal(1, server.User.items.Find(i => i.itemId == ITEM_ID.BOOSTER_START_DASH).amount);
			Assert.Equal(server.User.gameToken, UserAccount.gameToken);

			Assert.True(RunUntil(() => InScene("MainGame")));
			Assert.NotNull(PreloadedPool.Instance.CharacterPool["Cony41000"].GetComponent<SmoothMoves.BoneAnimation>());
			Assert.NotNull(PreloadedPool.Instance.CharacterPool["Pet44000"].renderer.sharedMaterial);
			Assert.Equal("OT_Candy", CommonResource.GetInstance().GetGameObj((int)BaseObject.Obj_Type.OT_Candy).name);
			tk2dSpriteCollectionData items = (tk2dSpriteCollectionData)CommonResource.GetInstance().GetCollection("InGameobject1_coin,star,fever");
			tk2dSprite coin = CommonResource.GetInstance().GetGameObj((int)BaseObject.Obj_Type.OT_GoldCoin).GetComponentInChildren<tk2dSprite>();
			Assert.Same(items, coin.Collection);
			Assert.Equal("GoldCoin", coin.GetCurrentSpriteDef().name);
		}

		[Fact]
		public void TooLittleGoldOnTheServerShowsTheErrorAndStartsNoGame()
		{
			server.User.gold = 0;
			int energy = server.User.energy;
			Start();

			Assert.True(RunUntil(() => GameObject.Find("MessagePopup/Popup") != null));
			PlayerLoop.RunFrames(30);
			Assert.Equal("Lobby", Application.loadedLevelName);
			Assert.Equal(MessagePool.Get("Network unstable", -30007), GameObject.Find("MessagePopup/Popup/Label").GetComponent<UISysFontLabel>().text);
			Assert.Equal(energy, server.User.energy);
			Assert.Equal(energy, UserAccount.Energy);	// counted back once, on the retry's final answer
			Assert.Null(server.User.gameToken);
		}

		// The random item: the slot run on the server, its item shown, the game begins on OK
		[Fact]
		public void RandomItemTicketRunsTheSlotShowsItsBoosterThenLoads()
		{
			int gold = server.User.gold;
			Start(ITEM_ID.RANDOM_ITEM_TICKET);

			Assert.True(RunUntil(() => GameObject.Find("UiPanelManager/ReadyPanel/RandomPopup") != null));
			Assert.Equal(gold - GameData.GetInGameItemInfo(ITEM_ID.RANDOM_ITEM_TICKET).Gold, server.User.gold);
			ITEM_ID won = server.User.items.Find(i => Array.IndexOf(BoosterSlot.RANDOM_BOOSTERS, i.itemId) >= 0).itemId;
			Assert.Equal(GameData.GetInGameItemInfo(won).Name, GameObject.Find("UiPanelManager/ReadyPanel/RandomPopup/Label").GetComponent<UISysFontLabel>().text);
			Assert.True(UserAccount.usedItemList.ContainsKey(won));

			GameObject.Find("UiPanelManager/ReadyPanel/RandomPopup").SendMessage("OnClickOk");
			Assert.True(RunUntil(() => InScene("LoadingMainGame")));
		}

		// The slot gives each of the six random boosters the game lists, each with its item table row
		[Fact]
		public void RandomItemSlotGivesEveryRandomBoosterOfTheTable()
		{
			server.User.energy = 200;
			server.User.gold = 1000000;
			HashSet<ITEM_ID> won = new HashSet<ITEM_ID>();
			for (int i = 0; i < 120; i++)
			{
				ResGameStart res = null;
				WPGameStart.Request(new List<ProductItemData>(), SlotMachineType.SLOT_CHASER_RANDOM_ITEM, cmd => res = cmd.res);
				Assert.True(RunUntil(() => res != null));
				won.Add(res.slotResultType.ToItemId());
			}
			Assert.True(won.SetEquals(BoosterSlot.RANDOM_BOOSTERS));
			Assert.All(won, item => Assert.NotEmpty(GameData.GetInGameItemInfo(item).Skill));
		}
	}
}
