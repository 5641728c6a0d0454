using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using UnityEngine;
using Xunit;
using static Game.Tests.NewPlayer;

namespace Game.Tests
{
	// The stores, from the Lobby as the host builds it: the character store, the pet gacha, the charge shop (billing
	// unpaid unless a test sets it) and the currency info.
	public class StoreTests : IDisposable
	{
		const string CHARS = "UiPanelManager/StorePopup/CharTab/Grid/GridCell(Clone)";
		const string PETS = "UiPanelManager/StorePopup/PetTab";
		const string CHARGE = "UiPanelManager/ChargePopup";

		Stubs.GameServer server;

		public StoreTests()
		{
			NewPlayer.Start("store");
			server = Scenes.Start();
		}

		public void Dispose()
		{
			PlayerLoop.Reset();
			LGUnity.LGUnityBehavior.TestPurchaseResult = 1;
			server.Stop();
		}

		void Lobby()
		{
			Application.LoadLevel("Booting");
			Assert.True(RunUntil(() => Application.loadedLevelName == "Lobby" && server.Requests.Contains(WPBase.API_ACTIVE_POINT_INFO)));
			PlayerLoop.RunFrames(10);
		}

		// a touch on the object at the path (a `send` line of the host)
		static void Press(string path, string message)
		{
			GameObject go = Send.Find(path);
			Assert.NotNull(go);
			go.SendMessage(message);
			PlayerLoop.RunFrames(1);
		}

		static T At<T>(string path) where T : Component
		{
			return Send.Find(path).GetComponent<T>();
		}

		int Asked(string api)
		{
			return server.Requests.FindAll(p => p == api).Count;
		}

		[Fact]
		public void CharStoreListsTheCharactersWithUnlockConditionsAndBuysOneWithGold()
		{
			Lobby();
			Press("UiPanelManager/RankingPanel", "OnClickCharStore");

			Assert.Equal(6, At<CharStorePopup>("UiPanelManager/StorePopup").charGrid.components.Length);
			Assert.Equal("Reach level 5", At<CharStoreCell>(CHARS + "#3").unlockCondition.text);
			Assert.True(Send.Find(CHARS + "#3/Ruby").activeSelf);
			Assert.Equal("3,000", At<UILabel>(CHARS + "#0/Gold/Label").text);
			int gold = UserAccount.Gold;
			Press(CHARS + "#0/Gold", "OnClick");
			Press("ConfirmPopup/Popup", "OnClickOk");

			Assert.True(RunUntil(() => UserAccount.SelectedGameCharID == ITEM_ID.BROWN_DEFAULT));
			Assert.Equal(gold - 3000, UserAccount.Gold);
			Assert.Equal(gold - 3000, server.User.gold);
			Assert.True(server.User.items.Find(i => i.itemId == ITEM_ID.BROWN_DEFAULT).wearItem);
		}

		[Fact]
		public void LockedCharacterIsBoughtWithRubyAndWorn()
		{
			Lobby();
			Press("UiPanelManager/RankingPanel", "OnClickCharStore");
			Press(CHARS + "#3/Ruby", "OnClick");
			Press("ConfirmPopup/Popup", "OnClickOk");

			Assert.True(RunUntil(() => UserAccount.SelectedGameCharID == ITEM_ID.MOON_DEFAULT));
			Assert.Equal(20, UserAccount.Ruby);
			Assert.Equal(20, server.User.ruby);
		}

		[Fact]
		public void OwnedCharacterIsWornAndLevelledUpFromItsCell()
		{
			server.User.items.Add(new UserItem(ITEM_ID.CONY_ALBA));
			Lobby();
			Press("UiPanelManager/RankingPanel", "OnClickCharStore");
			Press(CHARS + "#2/Wear", "OnClick");
			Assert.True(RunUntil(() => UserAccount.SelectedGameCharID == ITEM_ID.CONY_ALBA));

			Press(CHARS + "#2/Info", "OnClick");
			Press("UiPanelManager/StorePopup/LevelUpPopup/LevelUp", "OnClick");
			Assert.True(RunUntil(() => UserAccount.GetUserCharData(ITEM_ID.CONY_ALBA).Level == 2));
			Assert.Equal("2", At<UILabel>("UiPanelManager/StorePopup/LevelUpPopup/Level").text);
		}

		// A free play with a pet the user owns: the run has the pet at the free play's level, and the user's own pet
		// comes back when the free play is cleared (the Ready panel).
		[Fact]
		public void FreePlayWithAnOwnedPetGivesTheUsersOwnPetBack()
		{
			server.User.items.Find(i => i.itemId == ITEM_ID.SALLY_DEFAULT).level = 3;
			Lobby();
			TryCharacterPopup tryChar = GameObject.Find("Popups").transform.Find("TryCharacterPopup").GetComponent<TryCharacterPopup>();
			tryChar.Set(ITEM_ID.CONY_ALBA, ITEM_ID.SALLY_DEFAULT);
			tryChar.OnClickRun();
			Assert.Equal(8, UserAccount.GetUserPetData(ITEM_ID.SALLY_DEFAULT).Level);
			UserAccount.ClearFreePlayCharacter();
			Assert.Equal(3, UserAccount.GetUserPetData(ITEM_ID.SALLY_DEFAULT).Level);
		}

		[Fact]
		public void PetGachaWithCoinsAndWithRubyShowsThePetAndOwnsIt()
		{
			Lobby();
			Press("UiPanelManager/RankingPanel", "OnClickPetStore");
			GachaPetPopup shown = At<RewardPopup>(PETS + "/RewardPopup").gachaPetPopup;
			int gold = UserAccount.Gold;

			Press(PETS, "OnClickCoinGacha");
			Assert.True(RunUntil(() => shown.IsVisible()));
			PetInfo pet = GameData.GetAllPetInfo().Find(p => p.Name == shown.petName.text);
			Assert.NotNull(UserAccount.GetUserPetData(pet.itemId));
			Assert.Contains(server.User.items, i => i.itemId == pet.itemId);
			Assert.Equal(gold - GameData.coinSummon, UserAccount.Gold);
			Press(PETS + "/RewardPopup/GachaPetPopup", "OnClickOk");
			Assert.False(At<PetStorePopup>(PETS).coinEgg.activeSelf);

			Press(PETS, "OnClickRubyGacha");
			Assert.True(RunUntil(() => shown.IsVisible()));
			pet = GameData.GetAllPetInfo().Find(p => p.Name == shown.petName.text);
			Assert.NotNull(UserAccount.GetUserPetData(pet.itemId));
			Assert.Equal(50 - GameData.rubySummon, UserAccount.Ruby);
		}

		[Fact]
		public void ChargeShopSellsGoldAndEnergyForRuby()
		{
			Lobby();
			int gold = UserAccount.Gold;
			Press("UiPanelManager/CurrencyPanel", "OnClick_AddGameCoin");
			Press(CHARGE + "/GoldTab/Grid/GridCell(Clone)#0/Button", "OnClick");
			Press(CHARGE + "/BuyWithCashPopup", "OnClickOk");
			Assert.True(RunUntil(() => UserAccount.Gold == gold + 1000));
			Assert.Equal(40, UserAccount.Ruby);

			int energy = UserAccount.Energy;
			Press(CHARGE, "OnClickEnergyTab");
			Press(CHARGE + "/EnergyTab/Grid/GridCell(Clone)#1/Button", "OnClick");
			Press(CHARGE + "/BuyWithCashPopup", "OnClickOk");
			Assert.True(RunUntil(() => UserAccount.Energy == energy + 5));
			Assert.Equal(36, server.User.ruby);
		}

		[Fact]
		public void RubyForCashAnswersUnpaidAndAddsNoRuby()
		{
			Lobby();
			Press("UiPanelManager/CurrencyPanel", "OnClick_AddGameMoney");
			Press(CHARGE + "/RubyTab/Grid/GridCell(Clone)#0/Button", "OnClick");
			Press(CHARGE + "/BuyWithCashPopup", "OnClickOk");

			PopupBehaviour message = At<MessagePopup>("MessagePopup").popup;
			Assert.True(RunUntil(() => message.IsVisible()));
			Assert.Equal(MessagePool.Get("purchase fails_1"), message.labelObj.text);
			Assert.Equal(1, Asked(WPBase.API_PURCHASE_RESERVE));
			Assert.Equal(0, Asked(WPBase.API_CONFIRM));
			Assert.Equal(50, UserAccount.Ruby);
			Assert.Equal(0, server.User.paidRuby);
		}

		[Fact]
		public void PaidBillingConfirmsTheOrderAndAddsTheRuby()
		{
			LGUnity.LGUnityBehavior.TestPurchaseResult = 0;
			Lobby();
			Press("UiPanelManager/CurrencyPanel", "OnClick_AddGameMoney");
			Press(CHARGE + "/RubyTab/Grid/GridCell(Clone)#0/Button", "OnClick");
			Press(CHARGE + "/BuyWithCashPopup", "OnClickOk");

			Assert.True(RunUntil(() => UserAccount.Ruby == 60));
			Assert.Equal(1, Asked(WPBase.API_CONFIRM));
			Assert.Equal(10, server.User.paidRuby);
		}

		[Fact]
		public void CurrencyInfoShowsPaidAndFreeAmounts()
		{
			server.User.paidRuby = 7;
			Lobby();
			Press("UiPanelManager/CurrencyPanel", "OnClick_AddGameMoney");
			Press(CHARGE, "OnClickCurrencyInfo");

			CurrencyPopup info = At<ChargePopup>(CHARGE).currencyPopup;
			Assert.True(RunUntil(() => info.IsVisible()));
			Assert.Equal("7", info.paidRuby.text);
			Assert.Equal("50", info.freeRuby.text);
			Assert.Equal(server.User.gold.ToString("#,##0", System.Globalization.CultureInfo.InvariantCulture), info.freeCoin.text);
		}

		[Fact]
		public void BuyingWithoutEnoughGoldOrRubyOpensTheAlertAndSpendsNothing()
		{
			server.User.ruby = 10;
			Lobby();
			int gold = UserAccount.Gold;
			Press("UiPanelManager/RankingPanel", "OnClickCharStore");
			Press(CHARS + "#2/Gold", "OnClick");
			Assert.True(Send.Find("UiPanelManager/AlertGoldPopup").activeSelf);
			Press(CHARS + "#4/Ruby", "OnClick");
			Assert.True(Send.Find("UiPanelManager/AlertRubyPopup").activeSelf);
			Press("UiPanelManager/StorePopup", "OnPetTab");
			Press(PETS, "OnClickRubyGacha");
			PlayerLoop.RunFrames(30);

			Assert.Equal(0, Asked(WPBase.API_PURCHASE_WITH_GOLD) + Asked(WPBase.API_PURCHASE_WITH_RUBY) + Asked(WPBase.API_RUBY_GACHA_RUN));
			Assert.Equal(gold, server.User.gold);
			Assert.Equal(10, server.User.ruby);
		}

		[Fact]
		public void GiftBoxSlotTakesHundredActivePointsForItsItem()
		{
			server.User.activePoint = 150;
			Lobby();
			ResGachaRun res = null;
			WPGachaRun.Request(SlotMachineType.SLOT_CHASER_SOCIAL_ITEM, cmd => res = cmd.res);
			Assert.True(RunUntil(() => res != null));

			Assert.Equal(0, res.result);
			Assert.StartsWith("SLOT_CHASER_SOCIAL_ITEM_", res.resultType.ToString());
			Assert.Equal(50, server.User.activePoint);
			Assert.Contains(res.itemList, i => i.itemId == ITEM_ID.ACTIVE_POINT && i.amount == 50);
		}
	}
}
