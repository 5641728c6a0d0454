/*
 * Runs a pet store screen. It builds a grid of every pet, owned or not, marks the current pet, and
 * shows summon buttons whose price label turns into a free count while summon tickets are held. A
 * summon either rolls a random pet locally in offline mode or sends a request whose response
 * handler stores the returned items; both paths end in OpenEgg, which plays the egg effects,
 * registers ShowReward on the effect and scrolls the grid to the new pet. Closing the reward popup
 * calls OnEndPetGacha, which stops the effects and hides the eggs. The fields egg, eggTex, max and
 * gachaData carry state from the summon to those later callbacks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DaldaRo;

public class PetStorePopup : MonoBehaviour
{
	public UIGridLayout petGrid;
	public GameObject rubyEgg;
	public UITexture rubyEggThumbnail;
	public GameObject coinEgg;
	public UITexture coinEggThumbnail;
	public RewardPopup rewardPopup;
	public CharLevelUpPopup levelUpPopup;
	public ParticleEffect levelUpEffect;
	public UILabel rubySummonFreeCount;
	public UILabel rubySummonCost;
	public UILabel coinSummonFreeCount;
	public UILabel coinSummonCost;
	public ParticleEffect coinGachaEffect;
	public ParticleEffect rubyGachaEffect;
	public ParticleEffect gradeEffectSA;
	public ParticleEffect gradeEffectBC;
	public GameObject gachaBackground;
	
	public PopupBehaviour alertGoldPopup;
	public PopupBehaviour alertRubyPopup;
	public CoinRuby coinRuby;
	
	private ParticleEffect currentGachaEffect;
	
	private PetInfo petInfo;
	private bool max;
	private GameObject egg;
	private UITexture eggTex;
	private UserPetData gachaData;
	
	/// <summary>
	/// Must run before Refresh or any button handler, since RefreshGrid and the buy and level-up
	/// paths read petInfo; it also routes the reward popup's pet gacha close to OnEndPetGacha.
	/// </summary>
	public void OnShowBegin()
	{
		petInfo = UserAccount.GetUserPetData();
		
		rewardPopup.gachaPetPopup.onClose = OnEndPetGacha;
		
		coinRuby.ShowPanel();
		Refresh();
	}
	
	/// <summary>
	/// OpenEgg turns the back button off during a summon, so turning it back on here keeps it from
	/// staying off when the popup is closed mid-animation.
	/// </summary>
	void OnDisable()
	{
		BackBtnManager.Enable(true);
	}
	
	public void ScrollSelected()
	{
		StartCoroutine(ScrollSelected0());
	}
	
	/// <summary>
	/// Waits one frame before scrolling; if the selected pet has no cell yet, GetPetCell returns
	/// null and ScrollTo does nothing.
	/// </summary>
	private IEnumerator ScrollSelected0()
	{
		yield return null;
		ScrollTo(UserAccount.SelectedGamePetID);
	}
	
	public void Refresh()
	{
		RefreshGrid();
		
		UiPanelManager.GetPanel<ReadyPanel>().Refresh();
		coinRuby.RefreshCurrencySlot();
		
		coinSummonCost.currency = GameData.coinSummon;
		
		// Each summon button shows either "FREE +n" for n held tickets with the price hidden, or
		// the price with the free label hidden; for example, 3 ruby tickets show "FREE +3".
		int rubyTicketCnt = UserAccount.GetItemCount(ITEM_ID.SLOT_RUBY_20);
		if (rubyTicketCnt > 0)
		{
			rubySummonFreeCount.enabled = true;
			rubySummonCost.transform.parent.gameObject.SetActive(false);
			rubySummonFreeCount.text = "FREE +" + rubyTicketCnt;
			NGUIUtil.Reposition(rubySummonFreeCount.transform);
		}
		else
		{
			rubySummonFreeCount.enabled = false;
			rubySummonCost.transform.parent.gameObject.SetActive(true);
			rubySummonCost.currency = GameData.rubySummon;
			NGUIUtil.Reposition(rubySummonCost.transform);
		}
		int coinTicketCnt = UserAccount.GetItemCount(ITEM_ID.GAME_MONEY_SLOT_TICKET);
		if (coinTicketCnt > 0)
		{
			coinSummonFreeCount.enabled = true;
			coinSummonCost.transform.parent.gameObject.SetActive(false);
			coinSummonFreeCount.text = "FREE +" + coinTicketCnt;
			NGUIUtil.Reposition(coinSummonFreeCount.transform);
		}
		else
		{
			coinSummonFreeCount.enabled = false;
			coinSummonCost.transform.parent.gameObject.SetActive(true);
			coinSummonCost.currency = GameData.coinSummon;
			NGUIUtil.Reposition(coinSummonCost.transform);
		}
	}
	
	private void RefreshGrid()
	{	
		// Makes one cell per catalogue pet: owned pets use the user's data, unowned ones the
		// catalogue info, and the cell whose id matches petInfo is flagged as selected.
		List<System.Object> petList = new List<System.Object>();
		foreach (PetInfo info in GameData.GetAllPetInfo())
		{
			ITEM_ID id = info.itemId;
			UserPetData data = UserAccount.GetUserPetData(id);
			bool select = info.itemId == this.petInfo.itemId;
			if (data != null)
			{
				petList.Add(new PetStoreCellData(data, select));
			}
			else
			{
				petList.Add(new PetStoreCellData(info, select));
			}
		}
		
		petGrid.SetModel(petList, false, 2);
		// Dragging is on only above five cells: 6 pets make the panel draggable, 5 keep it fixed.
		petGrid.GetComponent<UIDraggablePanel>().enabled = petList.Count > 5;
	}
	
	/// <summary>
	/// The parameter is the pet's ITEM_ID boxed as an int. For an owned pet that is not the current
	/// petInfo object, a selection request is sent (Refresh on reply) and the pet becomes current;
	/// in every case the level-up popup opens for it.
	/// </summary>
	void OnPetChosen(System.Object param)
	{
		UserPetData data = UserAccount.GetUserPetData((ITEM_ID)(int)param);
		
		if (data != null && petInfo != data)
		{
			ItemSelectionRequest cmd = new ItemSelectionRequest(data.itemId, UserAccount.SelectedGamePetID);
			cmd.Send(new Callback(Refresh));
			
			petInfo = data;
			OnPetUpgrade(param);
		}
		else
		{	
			OnPetUpgrade(param);
		}
	}
	
	/// <summary>
	/// For a pet the user does not own, a new UserPetData built from the id is shown, so the popup
	/// can still display it.
	/// </summary>
	void OnPetUpgrade(System.Object param)
	{
		ITEM_ID id = (ITEM_ID)(int)param;
		UserPetData data = UserAccount.GetUserPetData(id);
		if (data == null)
		{
			levelUpPopup.Set(new UserPetData(id));
			levelUpPopup.InsertIntoHead();
		}
		else
		{
			levelUpPopup.Set(data);
			levelUpPopup.InsertIntoHead();
		}
	}
	
	void OnPetBuy()
	{	
		// Buys petInfo with rubies when the balance covers its price; otherwise the ruby alert
		// opens with an empty message.
		if (UserAccount.Ruby >= petInfo.Ruby)
		{
			WPPurchaseByRuby.Purchase(petInfo, Recv_PurchasePet);
		}
		else
		{
			UiPanelManager.GetPanel<PopupBehaviour>(UiDefine.PANEL.AlertRubyPopup).ShowMessage("");
		}
	}
	
	void OnPetUpgrade()
	{
		levelUpPopup.Set(petInfo as UserPetData);
		levelUpPopup.InsertIntoHead();
	}
	
	/// <summary>
	/// Reads the level and upgrade price from petInfo as the user's own pet data.
	/// </summary>
	void OnClickLevelUp()
	{
		UserPetData data = petInfo as UserPetData;
		
		if (UserAccount.Gold >= data.GetUpgradePrice())
		{
			// Offline, the level goes up by one unless already at max and is stored in preferences
			// under the item id string; online, Level + 1 is requested and the result is shown on
			// reply.
			if (BootStrapBehaviour.isOffLineMode)
			{
				if (!data.IsMaxLevel())
				{
					data.Level = data.Level + 1;
					common.config.GamePrefs.SetInt(data.itemId.ToString(), data.Level);
					UiPanelManager.GetPanel<CharStorePopup>().Refresh();
				}
				
				ShowLevelUpResult();
			}
			else
			{
				ItemLevelUpRequest cmd = new ItemLevelUpRequest(data, data.Level + 1);
				cmd.Send(new Callback(ShowLevelUpResult));	
			}
		}
		else
		{
			UiPanelManager.GetPanel<PopupBehaviour>(UiDefine.PANEL.AlertGoldPopup).ShowMessage("");
		}
	}
	
	/// <summary>
	/// Reopens the level-up popup with the updated data, plays the level-up effect and refreshes
	/// labels and grid.
	/// </summary>
	private void ShowLevelUpResult()
	{
		OnPetUpgrade();
		levelUpEffect.StartEffect();
		Refresh();
	}
	
	private void OnClickCoinGacha()
	{
		OpenCoinGachaPopup();
	}
	
	public void OpenCoinGachaPopup()
	{
		// A ticket takes priority over gold: with any coin ticket the summon runs whatever the
		// gold balance, and RunCoinGacha then picks the ticket slot.
		int num = UserAccount.GetItemCount(ITEM_ID.GAME_MONEY_SLOT_TICKET);
		if (num > 0)
		{
			RunCoinGacha();
		}
		else if (UserAccount.Gold >= GameData.coinSummon)
		{
			RunCoinGacha();
		}
		else
		{
			alertGoldPopup.InsertIntoHead();
		}
	}
	
	private void OnClickRubyGacha()
	{
		int num = UserAccount.GetItemCount(ITEM_ID.SLOT_RUBY_20);
		// With a ruby ticket this calls RunRubyGacha0 directly, so the server request is made even
		// in offline mode; only the ruby-paid path passes through the offline check.
		if (num > 0)
		{
			RunRubyGacha0();
		}
		else if (UserAccount.Ruby >= GameData.rubySummon)
		{
			RunRubyGacha();
		}
		else
		{
			alertRubyPopup.InsertIntoHead();
		}
	}
	
	private void RunRubyGacha()
	{
		// Offline, picks a uniformly random catalogue pet, adds it, saves, and opens the ruby egg.
		if (BootStrapBehaviour.isOffLineMode)
		{
			List<PetInfo> allPetInfo = GameData.GetAllPetInfo();
			int index = UnityEngine.Random.Range(0, allPetInfo.Count);
			UserAccount.SetItem(new UserItem(allPetInfo[index].itemId));
			UserAccount.Save();
			OpenEgg(allPetInfo[index].itemId, rubyEgg, rubyEggThumbnail);
		}
		else
		{
			RunRubyGacha0();
		}
	}
	
	private void RunRubyGacha0()
	{
		// The response handler opens whichever egg is stored here, so these must be set before the
		// request goes out.
		egg = rubyEgg;
		eggTex = rubyEggThumbnail;
		
		WPRubyGachaRun.Request(SlotMachineType.SLOT_CHASER_RUBY, Res_RubyGachaRun, null);			
	}
	
	void Res_GachaRun(AsyncHttpCommand<ReqGachaRun, ResGachaRun> cmd)
	{
		// When PreCheck returns false, the handler stops without touching any state.
		if (WPGachaRun.PreCheck(cmd, Res_GachaRun) == false)
		{
			return;
		}
		
		ITEM_ID itemId = cmd.res.resultType.ToItemId();
		UserPetData pet = UserAccount.GetUserPetData(itemId);
		// max is read before SetItems stores the result, so it reflects the pet's level before
		// this summon; a pet already at max leads to a gold reward in OnEndPetGacha.
		max = pet != null && pet.IsMaxLevel();
		
		UserAccount.SetItems(cmd.res.itemList);
		OpenEgg(itemId, egg, eggTex);

		MissionManager.Instance.Save(null);
		UiPanelManager.GetPanel<CurrencyPanel>().Refresh();
	}
	
	void Res_RubyGachaRun(AsyncHttpCommand<ReqRubyGachaRun, ResRubyGachaRun> cmd)
	{
		if (WPRubyGachaRun.PreCheck(cmd, Res_RubyGachaRun) == false)
		{
			return;
		}
		
		// Same steps as Res_GachaRun, for the ruby summon response.
		ITEM_ID itemId = cmd.res.resultType.ToItemId();
		UserPetData pet = UserAccount.GetUserPetData(itemId);
		max = pet != null && pet.IsMaxLevel();
		
		UserAccount.SetItems(cmd.res.itemList);
		OpenEgg(itemId, egg, eggTex);

		MissionManager.Instance.Save(null);
		UiPanelManager.GetPanel<CurrencyPanel>().Refresh();
	}
	
	void OpenEgg(ITEM_ID itemId, GameObject egg, UITexture eggSprite)
	{
		// If the summoned pet cannot be found in the account, a "Retry login" error is set and the
		// Reconnect scene loads instead of the animation.
		gachaData = UserAccount.GetUserPetData(itemId);
	
		if (gachaData == null)
		{
			UserAccount.errMsg = MessagePool.Get("Retry login");
			Scene_Method.LoadScene(Scene.Reconnect);
			return;
		}
		
		BackBtnManager.Enable(false);
		
		eggSprite.mainTexture = Resources.Load(gachaData.GetThumbnailPath(), typeof(Texture)) as Texture;
		
		egg.SetActive(true);
		// The ruby or coin effect is chosen by which egg object was passed in.
		bool isRubyEgg = egg == rubyEgg;
		currentGachaEffect = isRubyEgg ? rubyGachaEffect : coinGachaEffect;
		
		float startTime = 3.0f;
		// ShowReward is registered on the chosen effect at time 3.0 before the effect starts.
		currentGachaEffect.AddEvent(ShowReward, currentGachaEffect.transform, startTime);
		currentGachaEffect.StartEffect();
		
		// Grades NONE and A use the SA effect; every other grade uses the BC effect.
		if (gachaData.grade == CHAR_GRADE.NONE || gachaData.grade == CHAR_GRADE.A)
		{
			gradeEffectSA.StartEffect();
		}
		else
		{
			gradeEffectBC.StartEffect();
		}
		
		gachaBackground.SetActive(true);
		
		SoundResManager.Instance.Play(GameDefine.GameSound.ui_egg);
		
		ScrollTo(gachaData.itemId);
	}
	
	private void ScrollTo(ITEM_ID id)
	{
		Transform petCell = GetPetCell(id);
		if (petCell == null)
		{
			return;
		}
		
		float clipWidth = petGrid.GetComponent<UIPanel>().clipRange.z;
		// Cells are taken as 200 wide; diffWidth is the farthest scroll. With a clip of 800 and 10
		// columns, diffWidth is 1200: a cell at x 1000 gives offset -800, one at x 100 gives 0,
		// and one at x 1800 gives -1600, clamped to -1200.
		float diffWidth = petGrid.GetModel().GetColumnCount() * 200 - clipWidth;
	
		float offset = Mathf.Min(0, -petCell.localPosition.x + 200f);
		offset = Mathf.Max(offset, -diffWidth);
		// Resetting first makes the relative move start from the panel's home position.
		petGrid.GetComponent<UIDraggablePanel>().ResetPosition();
		petGrid.GetComponent<UIDraggablePanel>().MoveRelative(new Vector3(offset, 0, 0));
	}
	
	private Transform GetPetCell(ITEM_ID id)
	{
		// Searches row by row and returns the first cell whose data id matches, or null.
		for (int r = 0; r < petGrid.GetModel().GetRowCount(); ++r)
		{	
			for (int c = 0; c < petGrid.GetModel().GetColumnCount(); ++c)
			{
				PetStoreCellData pet = petGrid.GetModel().GetValue(r, c) as PetStoreCellData;
				if (pet.GetId() == id)
				{
					return petGrid.GetCell(r, c);
				}
			}
		}
		
		return null;
	}
	
	/// <summary>
	/// Has the signature of an effect event callback and ignores its arguments; it also refreshes
	/// the grid so the new pet shows.
	/// </summary>
	void ShowReward(Transform trans, float time)
	{
		rewardPopup.ShowReward(gachaData.itemId, 0, OnEndPetGacha);
		RefreshGrid();
	}
	
	void OnClickTutorialGacha()
	{
		OnTutorialGachaEnd();
	}
	
	void OnTutorialGachaEnd()
	{
		// The tutorial summon sends no request; it opens the coin egg with the reward type of
		// mission 30001.
		Mission mission = MissionManager.Instance[30001];
		OpenEgg(mission.GetRewardType(), coinEgg, coinEggThumbnail);
	}
	
	private void RunCoinGacha()
	{
		// Offline, a random pet is added if new or raised one level if owned and below max, with
		// max recorded first; online, the ticket slot is used while a coin ticket is held,
		// otherwise the gold slot.
		if (BootStrapBehaviour.isOffLineMode)
		{
			List<PetInfo> allPetInfo = GameData.GetAllPetInfo();
			int index = UnityEngine.Random.Range(0, allPetInfo.Count);
			UserPetData data = UserAccount.GetUserPetData(allPetInfo[index].itemId);
			max = data != null && data.IsMaxLevel();
			if (data == null)
			{
				UserAccount.SetItem(new UserItem(allPetInfo[index].itemId));
			}
			else
			{
				if (!data.IsMaxLevel())
				{
					data.Level = data.Level + 1;
				}
			}
			
			UserAccount.Save();
			OpenEgg(allPetInfo[index].itemId, coinEgg, coinEggThumbnail);
		}
		else
		{
			egg = coinEgg;
			eggTex = coinEggThumbnail;
			
			SlotMachineType slot;
			if (UserAccount.GetItemCount(ITEM_ID.GAME_MONEY_SLOT_TICKET) > 0)
			{
				slot = SlotMachineType.SLOT_CHASER_GOLD_BY_TICKET;
			}
			else
			{
				slot = SlotMachineType.SLOT_CHASER_GOLD;
			}
			
			WPGachaRun.Request(slot, Res_GachaRun, null);
		}
	}
	
	private void OnClickCloseGacha()
	{
		Refresh();
	}
	
	public void CloseGachaBackground()
	{
		gachaBackground.SetActive(false);
	}
	
	private void OnEndPetGacha()
	{
		// When the pet was already at max or the config flag is set, a gold reward (12000 for the
		// ruby egg, 4000 otherwise) is shown and the background stays until CloseGachaBackground;
		// otherwise the background is hidden now.
		if (max || GameConfig.MAX_LEVEL_GACHA_REWARD)
		{
			if (egg == rubyEgg)
			{
				rewardPopup.ShowReward(ITEM_ID.GAME_MONEY, 12000, CloseGachaBackground);
			}
			else
			{
				rewardPopup.ShowReward(ITEM_ID.GAME_MONEY, 4000, CloseGachaBackground);
			}
		}
		else
		{
			gachaBackground.SetActive(false);
		}
		
		currentGachaEffect.Stop();
		gradeEffectSA.Stop();
		gradeEffectBC.Stop();
		rubyEgg.SetActive(false);
		coinEgg.SetActive(false);
		
		Refresh();
		
		BackBtnManager.Enable(true);
	}
	
	/// <summary>
	/// For each new pet item in the purchase response, the item is stored and a "Buy item" message
	/// names the pet; the free ruby count is then taken from the response.
	/// </summary>
	void Recv_PurchasePet(AsyncHttpCommand<ReqPurchaseByRuby, ResPurchaseByRuby> cmd)
	{
		if (WPPurchaseByRuby.PreCheck(cmd, Recv_PurchasePet) == false)
		{
			return;
		}
		
		UserAccount.LoadDataWithCMD(cmd);
		
		List<UserItem> newItems = UserAccount.GetNewItems(cmd.res.itemList);
		foreach (UserItem item in newItems)
		{
			if (item.itemId.IsPet())
			{
				UserAccount.SetItem(item);
				
				PetInfo pet = GameData.GetPetInfo(item.itemId);
				UiPanelManager.GetPanel<MessagePanel>().ShowMessage(MessagePool.Get("Buy item", new object[]{pet.Name}));
			}
		}
		UserAccount.SetItemCount(ITEM_ID.FREE_RUBY, cmd.res.rubyCnt);
		CurrencyPanel.Instance.Refresh();

		Refresh();
	}
}
