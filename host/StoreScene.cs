// The Lobby's stores: the character store popup (its character tab's grid of CharStoreCells, the pet tab with the
// PetStorePopup's grid of PetStoreCells, eggs, gacha effects and reward popups, the level-up and sale popups), and
// the charge popup's buy, ruby alert and currency info popups. Cell buttons send their cell's data to the store.
// Missing art stays blank; a gacha effect plays as long as its particle system.
using UnityEngine;

public static partial class Scenes
{
	static void Stores(Transform ui, Transform popups)
	{
		CharStorePopup store = ui.Find("StorePopup").GetComponent<CharStorePopup>();
		ChargePopup charge = ui.Find("ChargePopup").GetComponent<ChargePopup>();
		Transform t = store.transform;
		store.rankingPanel = ui.Find("RankingPanel").GetComponent<RankingPanel>();
		store.tryPopup = popups.Find("TryCharacterPopup").GetComponent<TryCharacterPopup>();
		store.coinRuby = Coins(Child<CoinRuby>("Currency", t));
		store.coinRuby.chargePopup = charge;

		GameObject charTab = Make("CharTab", t);
		store.charGrid = Grid<CharStoreCell>("Grid", charTab.transform, cell => CharCell(cell, store.gameObject));
		store.charGrid.gameObject.AddComponent<UIPanel>();
		store.charGrid.gameObject.AddComponent<UIDraggablePanel>();
		store.charGrid.cellSize = new Vector2(219f, 400f);
		store.charTab = new GameObject[] { charTab };

		Transform tabs = Make("Tabs", t).transform;
		store.imgCharTab = new UISprite[] { Child<UISprite>("CharText", tabs), Child<UISprite>("CharLeft", tabs), Child<UISprite>("CharIcon", tabs) };
		store.imgPetTab = new UISprite[] { Child<UISprite>("PetText", tabs), Child<UISprite>("PetRight", tabs), Child<UISprite>("PetIcon", tabs) };
		store.charTabAni = store.imgCharTab[2].gameObject.AddComponent<Animation>();
		store.petTabAni = store.imgPetTab[2].gameObject.AddComponent<Animation>();

		CharLevelUpPopup levelUp = LevelUpPopup(t, store.gameObject);
		store.levelUpPopup = levelUp;
		store.petPopup = PetStore(ui, t, store, levelUp);
		store.petTab = new GameObject[] { store.petPopup.gameObject };

		FreePlaySalePopup sale = Panel<FreePlaySalePopup>("SalePopup", t);
		sale.label_NoramlCost = Child<UILabel>("NormalCost", sale.transform);
		sale.label_SaleCost = Child<UILabel>("SaleCost", sale.transform);
		sale.label_BuyCost = Child<UILabel>("BuyCost", sale.transform);
		sale.charThumbnail = Child<UITexture>("CharThumbnail", sale.transform);
		sale.charClass = Child<UISprite>("CharClass", sale.transform);
		sale.buyMethod = Child<common.util.MethodCall>("Buy", sale.transform);
		sale.store = store;
		store.salePopup = sale;

		charge.buyWithCashPopup = Panel<PopupBehaviour>("BuyWithCashPopup", charge.transform);
		charge.rubyAlertPopup = Panel<PopupBehaviour>("RubyAlertPopup", charge.transform);
		CurrencyPopup currency = Panel<CurrencyPopup>("CurrencyPopup", charge.transform);
		currency.paidRuby = Child<UILabel>("PaidRuby", currency.transform);
		currency.freeRuby = Child<UILabel>("FreeRuby", currency.transform);
		currency.paidEnergy = Child<UILabel>("PaidEnergy", currency.transform);
		currency.freeEnergy = Child<UILabel>("FreeEnergy", currency.transform);
		currency.paidCoin = Child<UILabel>("PaidCoin", currency.transform);
		currency.freeCoin = Child<UILabel>("FreeCoin", currency.transform);
		charge.currencyPopup = currency;
	}

	// A character's cell: its stats, locked/unlocked parts, and its buttons (info, wear, buy with gold or ruby, free play)
	static void CharCell(CharStoreCell cell, GameObject store)
	{
		Transform t = cell.transform;
		cell.charName = Child<UISysFontLabel>("Name", t);
		cell.charImage = Child<UITexture>("Image", t);
		cell.selection = cell.gameObject.AddComponent<GameObjectSwitch>();
		cell.selection.on = new GameObject[] { Make("SelectedFrame", t) };
		cell.upgrade = Make("Upgrade", t);
		cell.eventType = Child<UISprite>("EventType", t);
		cell.xpSlider = Child<UISlider>("Xp", t);
		cell.xpSlider2 = Child<UISlider>("Xp2", t);
		cell.locked = new GameObject[] { Make("Locked", t) };
		cell.unlocked = new GameObject[] { Make("Unlocked", t) };
		cell.grade = Child<UISprite>("Grade", t);
		cell.hp = new UILabel[] { Child<UILabel>("Hp", t) };
		cell.level = Child<UILabel>("Level", t);
		cell.maxVisible = new GameObject[] { Make("Max", t) };
		cell.maxInvisible = new GameObject[] { Make("NotMax", t) };
		cell.unlockCondition = Child<UISysFontLabel>("UnlockCondition", cell.locked[0].transform);
		cell.skill = new UISysFontLabel[] { Child<UISysFontLabel>("Skill", t) };
		cell.popupCalls = new common.util.MethodCall[] { Button("Info", t, store, "OnCharUpgrade").method };
		cell.selectedButton = Button("Wearing", t, null, null).GetComponent<UIButton>();
		cell.deselectedButton = Button("Wear", t, store, "OnCharSelected").GetComponent<UIButton>();
		cell.goldButton = Button("Gold", t, store, "OnCharBuyWithGold").GetComponent<UIButton>();
		cell.rubyButton = Button("Ruby", t, store, "OnCharBuyWithRuby").GetComponent<UIButton>();
		cell.freePlayButton = Button("FreePlay", t, store, "OnFreePlay").GetComponent<UIButton>();
	}

	// A button with its label whose click sends its MethodCall's parameter to the target's function
	static UIButtonMessage Button(string name, Transform parent, GameObject target, string function)
	{
		UIButton button = Child<UIButton>(name, parent);
		Child<UILabel>("Label", button.transform);
		UIButtonMessage message = button.gameObject.AddComponent<UIButtonMessage>();
		message.target = target;
		message.functionName = function;
		message.method = button.gameObject.AddComponent<common.util.MethodCall>();
		return message;
	}

	// The level-up popup of a character or pet: its level up button, and the buy and free play buttons of a character
	static CharLevelUpPopup LevelUpPopup(Transform parent, GameObject store)
	{
		CharLevelUpPopup popup = Panel<CharLevelUpPopup>("LevelUpPopup", parent);
		Transform t = popup.transform;
		popup.grade = Child<UISprite>("Grade", t);
		popup.thumbnail = Child<UITexture>("Thumbnail", t);
		popup.petThumbnail = Child<UITexture>("PetThumbnail", t);
		popup.petThumbnail.material = new Material();
		popup.level = Child<UILabel>("Level", t);
		popup.levelImage = Child<UISprite>("LevelImage", t);
		popup.charName = Child<UISysFontLabel>("Name", t);
		Transform scroll = Make("Description", t).transform;
		scroll.gameObject.AddComponent<UIDraggablePanel>();
		popup.description = Child<UISysFontLabel>("Label", scroll);
		popup.skill1Hp = new UISysFontLabel[] { Child<UISysFontLabel>("Skill1Hp", t), Child<UISysFontLabel>("Skill1Hp2", t) };
		popup.skill1Desc = new UISysFontLabel[] { Child<UISysFontLabel>("Skill1Desc", t), Child<UISysFontLabel>("Skill1Desc2", t) };
		popup.skill2Hp = Child<UISysFontLabel>("Skill2Hp", t);
		popup.skill2Desc = Child<UISysFontLabel>("Skill2Desc", t);
		popup.maxVisible = new GameObject[] { Make("Max", t), Make("MaxLevel", t) };
		popup.maxInvisible = new GameObject[] { Make("NotMax", t), Make("NextLevel", t) };
		ParticleEffect effect = Child<ParticleEffect>("LevelUpEffect", t);
		effect.particleSystem = new ParticleSystem[0];
		popup.levelUpEffect = effect;
		popup.levelUpAnim = Child<Animation>("LevelUpAnim", t);
		popup.levelupButton = Button("LevelUp", t, popup.gameObject, "OnClickLevelUp").GetComponent<UIButton>();
		popup.levelMaxButton = Button("LevelMax", t, null, null).GetComponent<UIButton>();
		popup.goldButton = Button("Gold", t, store, "OnCharBuyWithGold").GetComponent<UIButton>();
		popup.rubyButton = Button("Ruby", t, store, "OnCharBuyWithRuby").GetComponent<UIButton>();
		popup.freePlayButton = Button("FreePlay", t, store, "BeginFreePlay").GetComponent<UIButton>();
		popup.imgShadow = Child<UISprite>("Shadow", t);
		popup.icon_skill0 = new UISprite[] { Child<UISprite>("IconSkill0", t) };
		popup.icon_skill1 = new UISprite[] { Child<UISprite>("IconSkill1", t) };
		return popup;
	}

	// The pet tab: the pets' grid, the coin and ruby eggs, the summon costs, the gacha effects and reward popups
	static PetStorePopup PetStore(Transform ui, Transform parent, CharStorePopup store, CharLevelUpPopup levelUp)
	{
		GameObject tab = Make("PetTab", parent);
		tab.SetActive(false);
		PetStorePopup pets = tab.AddComponent<PetStorePopup>();
		Transform t = tab.transform;
		pets.petGrid = Grid<PetStoreCell>("Grid", t, cell =>
		{
			Transform c = cell.transform;
			cell.petName = Child<UISysFontLabel>("Name", c);
			cell.petImage = Child<UITexture>("Image", c);
			cell.petImage.material = new Material();
			cell.grade = Child<UISprite>("Grade", c);
			cell.level = Child<UILabel>("Level", c);
			cell.LevelSlider = Make("LevelSlider", c);
			cell.xpSlider = Child<UISlider>("Xp", cell.LevelSlider.transform);
			cell.xpSlider2 = Child<UISlider>("Xp2", cell.LevelSlider.transform);
			cell.selectedButton = Button("Selected", c, tab, "OnPetChosen").method;
			cell.deselectedButton = Button("Choose", c, tab, "OnPetChosen").method;
			cell.eventType = Child<UISprite>("EventType", c);
			cell.eventScale = Child<UISprite>("EventScale", c);
			cell.giftSallyMark = Make("GiftSally", c);
		});
		pets.petGrid.gameObject.AddComponent<UIPanel>();
		pets.petGrid.gameObject.AddComponent<UIDraggablePanel>();
		pets.petGrid.cellSize = new Vector2(200f, 200f);

		pets.rubyEgg = Make("RubyEgg", t);
		pets.rubyEgg.SetActive(false);
		pets.rubyEggThumbnail = Child<UITexture>("Thumbnail", pets.rubyEgg.transform);
		pets.coinEgg = Make("CoinEgg", t);
		pets.coinEgg.SetActive(false);
		pets.coinEggThumbnail = Child<UITexture>("Thumbnail", pets.coinEgg.transform);
		pets.rubySummonFreeCount = Child<UILabel>("RubyFree", t);
		pets.rubySummonCost = Child<UILabel>("Label", Make("RubyCost", t).transform);
		pets.coinSummonFreeCount = Child<UILabel>("CoinFree", t);
		pets.coinSummonCost = Child<UILabel>("Label", Make("CoinCost", t).transform);
		pets.levelUpEffect = Effect("LevelUpEffect", t, false);
		pets.coinGachaEffect = Effect("CoinGachaEffect", t, true);
		pets.rubyGachaEffect = Effect("RubyGachaEffect", t, true);
		pets.gradeEffectSA = Effect("GradeEffectSA", t, false);
		pets.gradeEffectBC = Effect("GradeEffectBC", t, false);
		pets.gachaBackground = Make("GachaBackground", t);
		pets.gachaBackground.SetActive(false);
		pets.levelUpPopup = levelUp;
		pets.alertGoldPopup = ui.Find("AlertGoldPopup").GetComponent<PopupBehaviour>();
		pets.alertRubyPopup = ui.Find("AlertRubyPopup").GetComponent<PopupBehaviour>();
		pets.coinRuby = store.coinRuby;

		pets.rewardPopup = Reward(t);
		return pets;
	}

	// An effect; an egg's gacha effect has a particle system, whose time the reward waits for
	static ParticleEffect Effect(string name, Transform parent, bool particles)
	{
		ParticleEffect effect = Child<ParticleEffect>(name, parent);
		effect.particleSystem = particles ? new ParticleSystem[] { Child<ParticleSystem>("Particles", effect.transform) } : new ParticleSystem[0];
		return effect;
	}
}
