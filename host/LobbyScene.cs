// The Lobby scene's objects: the UiPanelManager with its panels (children found by name, as its Start does), the
// references their scripts touch when the lobby comes up and when the panels are shown, the popups they open (under
// "Popups"), and the lobby's root scripts (sound, asset pool, web packets, network spinner, back button, message
// popup, tool bar). Grid cells come from a prefab built once, inactive. Missing art stays blank.
using UnityEngine;

public static partial class Scenes
{
	static void Lobby()
	{
		Make("GameSound", null).AddComponent<GameSoundBehaviour>();
		Make("PreloadedPool", null).AddComponent<PreloadedPool>().tk2dScriptableObj = ObjectLinks;
		Network();
		Make("BackBtnManager", null).AddComponent<BackBtnManager>();
		Message();
		Confirm();
		Transform popups = Make("Popups", null).transform;
		ToolBar toolbar = ToolBar(popups);
		Transform ui = Make("UiPanelManager", null).transform;
		ui.gameObject.AddComponent<UiPanelManager>();

		ChargePopup charge = Charge(ui);
		Currency(ui, charge);
		Ranking(ui, popups, toolbar, Panel<CharStorePopup>("StorePopup", ui));
		Ready(ui);
		Panel<LoadGameLevel>("LoadGameLevel", ui);
		MessagePanel brief = Panel<MessagePanel>("MessagePanel", ui);
		brief.label = Child<UISysFontLabel>("Label", brief.transform);
		Panel<PopupBehaviour>("AlertGoldPopup", ui);
		Panel<PopupBehaviour>("AlertRubyPopup", ui);
		MessageBox box = Panel<MessageBox>("MessageBoxPopup", ui);
		box.grid = Child<UIGridLayout>("Grid", box.transform);
		box.grid.gameObject.AddComponent<UIDraggablePanel>();
		box.empty = Make("Empty", box.transform);
		LobbyPopups(ui, popups, toolbar);
		Stores(ui, popups);
		Activate();
	}

	static void Currency(Transform ui, ChargePopup charge)
	{
		CurrencyPanel currency = Child<CurrencyPanel>("CurrencyPanel", ui);
		currency.chargePopup = charge;
		Coins(currency);
		currency.level = Child<UILabel>("Level", currency.transform);
		currency.expSlider = Child<UISlider>("Exp", currency.transform);
		currency.energyTimer = Child<UILabel>("EnergyTimer", currency.transform);
		currency.energyCount = Child<UILabel>("EnergyCount", currency.transform);
		currency.energySlot = new EnergySlot[UserAccount.MAX_ENERGY];
		for (int i = 0; i < UserAccount.MAX_ENERGY; i++)
		{
			currency.energySlot[i] = Child<EnergySlot>("Energy" + i, currency.transform);
			ParticleEffect fill = currency.energySlot[i].gameObject.AddComponent<ParticleEffect>();
			fill.particleSystem = new ParticleSystem[0];
			currency.energySlot[i].fillEffect = fill;
		}
	}

	// The charge popup's three tabs (each grid under its own tab object) of ChargeCells, and its currency display.
	static ChargePopup Charge(Transform ui)
	{
		ChargePopup charge = Panel<ChargePopup>("ChargePopup", ui);
		Transform t = charge.transform;
		charge.rubyTab = Grid<ChargeCell>("Grid", Make("RubyTab", t).transform, ChargeCell);
		charge.goldTab = Grid<ChargeCell>("Grid", Make("GoldTab", t).transform, ChargeCell);
		charge.energyTab = Grid<ChargeCell>("Grid", Make("EnergyTab", t).transform, ChargeCell);
		charge.rubyTab.cellPrefab.GetComponent<ChargeCell>().cash = true;
		foreach (UIGridLayout tab in new UIGridLayout[] { charge.rubyTab, charge.goldTab, charge.energyTab })
		{
			UIButtonMessage buy = tab.cellPrefab.GetComponent<ChargeCell>().button.GetComponent<UIButtonMessage>();
			buy.target = charge.gameObject;
			buy.functionName = tab == charge.rubyTab ? "OnClickBuyRuby" : "OnClickBuyWithRuby";
		}
		charge.storeCurrency = Coins(Child<CoinRuby>("Currency", t));
		return charge;
	}

	// The coin and ruby counters of a CoinRuby
	static CoinRuby Coins(CoinRuby coins)
	{
		coins.coinLabel = Child<NumberCounter>("Coin", coins.transform);
		coins.rubyLabel = Child<NumberCounter>("Ruby", coins.transform);
		coins.coinLabel.gameObject.AddComponent<UILabel>();
		coins.rubyLabel.gameObject.AddComponent<UILabel>();
		coins.coinAnim = coins.coinLabel.gameObject.AddComponent<UISpriteAnim>();
		coins.rubyAnim = coins.rubyLabel.gameObject.AddComponent<UISpriteAnim>();
		return coins;
	}

	static void ChargeCell(ChargeCell cell)
	{
		Transform t = cell.transform;
		cell.amount = Child<UILabel>("Amount", t);
		cell.bonus = Child<UILabel>("Bonus", t);
		cell.image = Child<UISprite>("Image", t);
		cell.image.spriteName = "icon_1";
		cell.button = Child<UIButton>("Button", t);
		Child<UILabel>("Label", cell.button.transform);
		cell.button.gameObject.AddComponent<UIButtonMessage>().method = cell.button.gameObject.AddComponent<common.util.MethodCall>();
		cell.eventTag = Child<UISprite>("EventTag", t);
	}

	// The tool bar (its "new" tags, menu toggle) and the mission and gift popups it opens
	static ToolBar ToolBar(Transform popups)
	{
		ToolBar toolbar = Make("ToolBar", null).AddComponent<ToolBar>();
		Transform t = toolbar.transform;
		toolbar.missionNewTag = Make("MissionNew", t);
		toolbar.missionNewCount = Child<UILabel>("Count", toolbar.missionNewTag.transform);
		toolbar.missionAnim = toolbar.missionNewTag.AddComponent<Animation>();
		toolbar.messageNewTag = Make("MessageNew", t);
		toolbar.messageNewCount = Child<UILabel>("Count", toolbar.messageNewTag.transform);
		toolbar.giftPointTag = Make("GiftPoint", t);
		toolbar.giftPoint = Child<UILabel>("Point", toolbar.giftPointTag.transform);
		toolbar.giftCountTag = Make("GiftCount", t);
		toolbar.giftCount = Child<UILabel>("Count", toolbar.giftCountTag.transform);
		toolbar.onOffSwitch = toolbar.gameObject.AddComponent<GameObjectSwitch>();
		toolbar.onOffAnim = Child<iTweenPath>("Menu", t);
		toolbar.onOffAnim.nodes = new Vector3[] { Vector3.zero, new Vector3(0f, -100f, 0f) };
		toolbar.onOffAnim.target = toolbar.onOffAnim.gameObject;
		toolbar.onOffAnim.enabled = false;

		MissionPopup missions = Panel<MissionPopup>("MissionPopup", popups);
		missions.grid = Grid<MissionCell>("Grid", missions.transform, MissionCell);
		UIButtonMessage receive = missions.grid.cellPrefab.GetComponent<MissionCell>().receiveButton.gameObject.AddComponent<UIButtonMessage>();
		receive.target = missions.gameObject;
		receive.functionName = "OnClickMissionReward";
		receive.method = missions.grid.cellPrefab.GetComponent<MissionCell>().receiveButton;
		missions.grid.gameObject.AddComponent<UIDraggablePanel>();
		toolbar.missionPopup = missions;

		GiftBoxPopup gift = Panel<GiftBoxPopup>("GiftBoxPopup", popups);
		gift.gauge = Child<UISlider>("Gauge", gift.transform);
		gift.gaugeLabel = Child<UILabel>("GaugeLabel", gift.transform);
		gift.tag = Child<UILabel>("Tag", gift.transform);
		gift.button = Child<UIButton>("Get", gift.transform);
		gift.Label_TodayActive = Child<UILabel>("TodayActive", gift.transform);
		gift.imgLocalization = Child<UITexture>("Localization", gift.transform);
		gift.toolbar = toolbar;
		toolbar.giftBoxPopup = gift;
		return toolbar;
	}

	// The ranking panel (friends' ranks, the selected character and pet) and the popups it queues on entry
	static void Ranking(Transform ui, Transform popups, ToolBar toolbar, CharStorePopup store)
	{
		RankingPanel ranking = Panel<RankingPanel>("RankingPanel", ui);
		Transform t = ranking.transform;
		ranking.charStore = store;
		ranking.toolbar = toolbar;
		ranking.rankDraggablePanel = Child<UIDraggablePanel>("Ranks", t);
		ranking.rankDraggablePanel.gameObject.AddComponent<UIPanel>();
		EnergySendPopup send = EnergySend(popups, ranking);
		ranking.userGrid = Grid<UserRankingCell>("Grid", ranking.rankDraggablePanel.transform, cell =>
		{
			RankCell(cell);
			Transform c = cell.transform;
			// a friend's row: the energy's send, blocked and sent marks; my row: the profile message's write and input
			GameObject energy = Make("Energy", c);
			cell.sendButton = Make("Send", energy.transform);
			UIButtonMessage sendClick = cell.sendButton.AddComponent<UIButtonMessage>();
			sendClick.target = cell.gameObject;
			sendClick.functionName = "OnClickSendEnergy";
			UIButtonMessage write = Child<UIButtonMessage>("Write", c);
			write.target = cell.gameObject;
			write.functionName = "OnClickWriteMessage";
			cell.sendBlocked = Make("SendBlocked", energy.transform);
			cell.sent = Make("Sent", energy.transform);
			cell.sendPopup = send;
			cell.messageInput = Child<UIInput>("MessageInput", c);
			cell.messageInput.sysFontLabel = Child<UISysFontLabel>("Label", cell.messageInput.transform);
			cell.defaultTex = new Texture2D(1, 1);
			cell.mineSwitch.on = new GameObject[] { write.gameObject, cell.messageInput.gameObject };
			cell.mineSwitch.off = new GameObject[] { energy };
		});
		ranking.sendCompletePopup = Panel<PopupBehaviour>("SendCompletePopup", popups);
		ranking.guestLoginPopup = toolbar.guestLoginPopup = Panel<GuestLoginPopup>("GuestLoginPopup", popups);
		ranking.charThumbnail = Child<UITexture>("CharThumbnail", t);
		ranking.charLevel = Child<UILabel>("CharLevel", t);
		ranking.charClass = Child<UISprite>("CharClass", t);
		ranking.petThumbnail = Child<UITexture>("PetThumbnail", t);
		ranking.petLevel = Child<UILabel>("PetLevel", t);
		ranking.petClass = Child<UISprite>("PetClass", t);
		ranking.weeklyResetTimer = Child<UILabel>("WeeklyResetTimer", t);

		DailyRewardPopup daily = Panel<DailyRewardPopup>("DailyRewardPopup", popups);
		daily.grid = Grid<DailyRewardCell>("Grid", daily.transform, DailyCell);
		daily.reward = Child<UISysFontLabel>("Reward", daily.transform);
		daily.rewardIcon = new GameObject[4];
		for (int i = 0; i < 4; i++)
			daily.rewardIcon[i] = Make("RewardIcon" + i, daily.transform);
		ranking.dailyRewardPopup = daily;

		WeeklyRankingPopup weekly = Panel<WeeklyRankingPopup>("WeeklyRankingPopup", popups);
		weekly.rank = Child<UserRankingCell>("Rank", weekly.transform);
		RankCell(weekly.rank);
		weekly.friendSurpassCount = Child<UISysFontLabel>("FriendSurpassCount", weekly.transform);
		weekly.friendPoint = Child<UISysFontLabel>("FriendPoint", weekly.transform);
		weekly.rankCoinBonus = Child<UISysFontLabel>("RankCoinBonus", weekly.transform);
		weekly.rankFriendPoint = Child<UISysFontLabel>("RankFriendPoint", weekly.transform);
		ranking.weeklyRankingPopup = weekly;

		MissionNoticePopup notice = Panel<MissionNoticePopup>("MissionNoticePopup", popups);
		notice.desc = Child<UISysFontLabel>("Desc", notice.transform);
		notice.count = Child<UILabel>("Count", notice.transform);
		notice.missionListPopup = toolbar.missionPopup;
		ranking.missionNoticePopup = notice;

		TryCharacterPopup tryChar = Panel<TryCharacterPopup>("TryCharacterPopup", popups);
		tryChar.charThumbnail = Child<UITexture>("CharThumbnail", tryChar.transform);
		tryChar.charName = Child<UISysFontLabel>("CharName", tryChar.transform);
		tryChar.petThumbnail = Child<UITexture>("PetThumbnail", tryChar.transform);
		tryChar.petName = Child<UISysFontLabel>("PetName", tryChar.transform);
		ranking.tryCharacterPopup = tryChar;
	}

	// The popup asking to send energy to a friend: its OK button hides it and sends its parameter (the friend's
	// row) to the ranking panel's SendEnergy.
	static EnergySendPopup EnergySend(Transform popups, RankingPanel ranking)
	{
		EnergySendPopup send = Panel<EnergySendPopup>("EnergySendPopup", popups);
		send.thumbnail = Child<UITexture>("Thumbnail", send.transform);
		send.sendStatus = Child<UISysFontLabel>("Status", send.transform);
		send.defaultTex = new Texture2D(1, 1);
		common.util.MethodCall ok = Child<common.util.MethodCall>("Ok", send.transform);
		UIButtonMessage close = ok.gameObject.AddComponent<UIButtonMessage>();
		close.target = send.gameObject;
		close.functionName = "OnClickOk";
		UIButtonMessage call = ok.gameObject.AddComponent<UIButtonMessage>();
		call.target = ranking.gameObject;
		call.functionName = "SendEnergy";
		call.method = ok;
		send.popup.methodCall = new common.util.MethodCall[] { ok };
		return send;
	}

	static void MissionCell(MissionCell cell)
	{
		Transform t = cell.transform;
		cell.image = Child<UISprite>("Image", t);
		cell.mission = Child<UISysFontLabel>("Mission", t);
		cell.progress = Child<UISlider>("Progress", t);
		cell.progressText = Child<UILabel>("ProgressText", t);
		cell.rewardType = Child<UISprite>("RewardType", t);
		cell.reward = Child<UILabel>("Reward", t);
		cell.receiveButton = Child<common.util.MethodCall>("Receive", t);
		cell.missionComplete = Child<iTweenScale>("Complete", t);
		cell.buttonSwitch = cell.gameObject.AddComponent<GameObjectSwitch>();
		cell.buttonSwitch.on = new GameObject[] { cell.receiveButton.gameObject };
		cell.newTag = Make("New", t);
		cell.debugText = Child<UILabel>("Debug", t);
	}

	static void RankCell(UserRankingCell cell)
	{
		Transform t = cell.transform;
		cell.rankLabel = Child<UILabel>("Rank", t);
		cell.rankTag = Child<UISprite>("RankTag", t);
		cell.profilePic = Child<UITexture>("Profile", t);
		cell.charThumbnail = Child<UITexture>("Char", t);
		cell.userName = Child<UISysFontLabel>("Name", t);
		cell.score = Child<UILabel>("Score", t);
		cell.message = new UISysFontLabel[] { Child<UISysFontLabel>("Message", t) };
		cell.mineSwitch = cell.gameObject.AddComponent<GameObjectSwitch>();
	}

	static void DailyCell(DailyRewardCell cell)
	{
		Transform t = cell.transform;
		cell.day = Child<UILabel>("Day", t);
		cell.bg = new GameObject[] { Make("Past", t), Make("Today", t), Make("Next", t) };
		cell.reward = Child<UISprite>("Reward", t);
		cell.check = Make("Check", t);
		cell.count = Child<UILabel>("Count", t);
	}

	// The ready panel: the boosters to buy for the run and the upgrades to level up
	static void Ready(Transform ui)
	{
		ReadyPanel ready = Panel<ReadyPanel>("ReadyPanel", ui);
		Transform t = ready.transform;
		ready.itemGrid = Grid<BoosterItemCell>("Items", t, cell =>
		{
			cell.thumbnail = Child<UISprite>("Thumbnail", cell.transform);
			cell.count = Child<UILabel>("Count", cell.transform);
			cell.price = Child<UILabel>("Price", cell.transform);
			cell.title = Child<UISysFontLabel>("Title", cell.transform);
			cell.description = Child<UISysFontLabel>("Description", cell.transform);
			cell.checkBox = cell.gameObject.AddComponent<GameObjectSwitch>();
			cell.button = Child<UIButtonCell>("Button", cell.transform);
			cell.button.toggle = cell.checkBox;
			cell.button.target = ready.gameObject;
			cell.button.functionName = "OnClickItem";
		});
		ready.gameStartButton = Child<UIButton>("GameStart", t);
		ready.gameStartButton.gameObject.AddComponent<BoxCollider>();
		ready.buyingItemFailPopup = Panel<PopupBehaviour>("BuyingItemFailPopup", t);
		ready.randomPopup = Panel<PopupBehaviour>("RandomPopup", t);
		ready.randomPopup.sprite = Child<UISprite>("Sprite", ready.randomPopup.transform);
		ready.randomItemDesc = Child<UISysFontLabel>("Desc", ready.randomPopup.transform);
		ready.levelUpEffect = Child<ParticleEffect>("LevelUpEffect", t);
		ready.levelUpEffect.particleSystem = new ParticleSystem[0];

		LevelUpItemView view = Child<LevelUpItemView>("LevelUp", t);
		view.grid = Grid<LevelUpItemCell>("Grid", view.transform, cell =>
		{
			cell.level = Child<UILabel>("Level", cell.transform);
			cell.icon = Child<UISprite>("Icon", cell.transform);
			cell.selected = cell.gameObject.AddComponent<GameObjectSwitch>();
			cell.button = Child<UIButtonCell>("Button", cell.transform);
			cell.button.target = view.gameObject;
			cell.button.functionName = "SetItem";
		});
		view.icon = Child<UISprite>("Icon", view.transform);
		view.level = Child<UILabel>("Level", view.transform);
		view.title = Child<UISysFontLabel>("Title", view.transform);
		view.price = Child<UILabel>("Price", view.transform);
		view.desc = Child<UISysFontLabel>("Desc", view.transform);
		view.maxlevel_desc = Child<UISysFontLabel>("MaxLevelDesc", view.transform);
		view.maxVisible = new GameObject[0];
		view.maxInvisible = new GameObject[0];
		view.levelUpMethod = Child<common.util.MethodCall>("LevelUpButton", view.transform);
		UIButtonMessage levelUp = view.levelUpMethod.gameObject.AddComponent<UIButtonMessage>();
		levelUp.target = ready.gameObject;
		levelUp.functionName = "OnLevelUp";
		levelUp.method = view.levelUpMethod;
		ready.levelUpView = view;
	}

	// A panel under the UiPanelManager (or the popups): hidden until shown; a popup with its label and buttons.
	static T Panel<T>(string name, Transform parent) where T : BasePanel
	{
		T panel = Child<T>(name, parent);
		PopupBehaviour popup = panel as PopupBehaviour;
		if (popup != null)
		{
			popup.labelObj = Child<UISysFontLabel>("Label", panel.transform);
			popup.popup = panel.gameObject.AddComponent<Popup>();
		}
		panel.gameObject.SetActive(false);
		return panel;
	}

	static T Child<T>(string name, Transform parent) where T : Component
	{
		return Make(name, parent).AddComponent<T>();
	}

	// A grid and its cell prefab: built once, inactive, with the cell's fields set by fill.
	static UIGridLayout Grid<TCell>(string name, Transform parent, System.Action<TCell> fill) where TCell : UIGridCell
	{
		UIGridLayout grid = Child<UIGridLayout>(name, parent);
		GameObject prefab = new GameObject(name + "Cell");
		prefab.SetActive(false);
		fill(prefab.AddComponent<TCell>());
		grid.cellPrefab = prefab;
		return grid;
	}
}
