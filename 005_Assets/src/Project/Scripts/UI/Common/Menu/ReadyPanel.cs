/*
 * Runs the pre-game screen: booster selection, item level-up and the game start. Each booster's
 * checked state lives in GamePrefs under its item id name; the cells read it in SetCell, and this
 * panel writes it in OnClickItem and Refresh. GetTotalCost totals the gold of checked boosters the
 * player has none of, and Refresh previews that total as a deduction on the currency panel.
 * Online, Start spends energy, then SendItemRequest, then Recv_GameStart, optionally the
 * random-item popup, then BeginGame. Offline, it may pick a random booster locally and goes
 * through BeginLocalGame.
 */
using System.Collections.Generic;
using common.util;
using JsonFx.Json;
using UnityEngine;

public class ReadyPanel : BasePanel
{
	public UIGridLayout itemGrid;

	public LevelUpItemView levelUpView;

	public PopupBehaviour buyingItemFailPopup;

	public PopupBehaviour randomPopup;

	public UISysFontLabel randomItemDesc;

	public UIButton gameStartButton;

	public ParticleEffect levelUpEffect;

	private Vector3 scale;

	public override void Init()
	{
		// Clears any free-play character, such as one set by TryCharacterPopup.OnClickRun.
		UserAccount.ClearFreePlayCharacter();
	}

	protected override void OnShowBegin()
	{
		Refresh();
		// Each stored booster selection is re-checked against current gold through OnClickItem,
		// and each of those calls refreshes again.
		foreach (ITEM_ID itemId in BoosterSlot.BOOSTERS)
		{
			InGameItemData inGameItemData = UserAccount.GetInGameItemData(itemId);
			OnClickItem(inGameItemData);
		}
		UiPanelManager.retryGame = false;
	}

	protected override void OnShowEnd()
	{
	}

	protected override void OnHideBegin()
	{
	}

	protected override void OnHideEnd()
	{
	}

	public void Refresh()
	{
		// Does nothing while the panel is hidden.
		if (!IsVisible())
		{
			return;
		}
		// During the tutorial, or when gold cannot cover the checked boosters, every selection is
		// cleared before the grid is rebuilt. The cost is read from the cells as they stand before
		// the rebuild.
		if (TutorialScene.InProgress || UserAccount.Gold < GetTotalCost())
		{
			foreach (ITEM_ID itemId in BoosterSlot.BOOSTERS)
			{
				common.config.GamePrefs.SetBool(itemId.ToString(), false);
			}
		}
		List<InGameItemData> list = new List<InGameItemData>();
		foreach (ITEM_ID itemId in BoosterSlot.BOOSTERS)
		{
			list.Add(UserAccount.GetInGameItemData(itemId));
		}
		// Rebuilding the grid makes each cell read its checked state back from GamePrefs.
		itemGrid.SetModel(new UIGridModel(list, true, 1));
		levelUpView.Refresh();
		// Passes the cost as a negative amount. For example, two unowned boosters at 500 and 300
		// preview as -800.
		UiPanelManager.GetPanel<CurrencyPanel>().RefreshCurrencySlot(-GetTotalCost());
	}

	private bool CheckGoldAmount(ItemInfo item)
	{
		// Affordability is checked against the currency panel's gold, not UserAccount.Gold.
		if (UiPanelManager.GetPanel<CurrencyPanel>().Gold < item.Gold)
		{
			buyingItemFailPopup.InsertIntoHead();
			return false;
		}
		return true;
	}

	private void processGoldPopup(Popup.Button button)
	{
		if (button == Popup.Button.FIRST)
		{
			UserAccount.SetItemCount(ITEM_ID.GAME_MONEY, UserAccount.Gold + 10000);
		}
	}

	/// <summary>
	/// Boosters sit in column 0, one per row.
	/// </summary>
	private InGameItemData GetBoosterItem(int row)
	{
		return itemGrid.GetModel().GetValue(row, 0) as InGameItemData;
	}

	private BoosterItemCell GetBoosterCell(int row)
	{
		Transform cell = itemGrid.GetCell(row, 0);
		return cell.GetComponent<BoosterItemCell>();
	}

	private void OnClickItem(object param)
	{
		InGameItemData inGameItemData = param as InGameItemData;
		UIGridModel model = itemGrid.GetModel();
		int totalCost = GetTotalCost();
		BoosterItemCell boosterItemCell = null;
		// The cell is found by reference equality, so param must be the same instance that the
		// grid model holds.
		for (int i = 0; i < itemGrid.components.Length; i++)
		{
			InGameItemData boosterItem = GetBoosterItem(i);
			if (boosterItem == inGameItemData)
			{
				boosterItemCell = GetBoosterCell(i);
			}
		}
		// A box that is on for a booster with no stock is switched off again when the total cost
		// exceeds gold, and the failure popup is shown.
		if (totalCost > UserAccount.Gold && boosterItemCell.checkBox.IsOn() && inGameItemData.Count == 0)
		{
			common.config.GamePrefs.SetBool(inGameItemData.itemId.ToString(), false);
			boosterItemCell.checkBox.Set(false);
			buyingItemFailPopup.InsertIntoHead();
		}
		else
		{
			// Otherwise the checkbox's current state is saved as is.
			common.config.GamePrefs.SetBool(inGameItemData.itemId.ToString(), boosterItemCell.checkBox.IsOn());
		}
		Refresh();
	}

	private int GetTotalCost()
	{
		int num = 0;
		for (int i = 0; i < itemGrid.components.Length; i++)
		{
			InGameItemData boosterItem = GetBoosterItem(i);
			BoosterItemCell boosterCell = GetBoosterCell(i);
			// Only boosters with no stock cost gold, because owned ones are taken from inventory.
			// For example, checking an owned booster and an unowned one at 300 gives 300.
			if (boosterCell.checkBox.IsOn() && UserAccount.GetItemCount(boosterItem.itemId) <= 0)
			{
				num += boosterItem.Gold;
			}
		}
		return num;
	}

	private void OnClick_BackToModeSelect()
	{
		UiPanelManager.Instance.ChangePanel(UiDefine.PANEL.Ranking);
	}

	private void OnClick_Gacha()
	{
		UiPanelManager.GetPanel<CharStorePopup>().OnPetTab();
		UiPanelManager.GetPanel<CharStorePopup>().InsertIntoHead();
	}

	private void OnClick_GameStart()
	{
		// The checks run in order: a pet, then network reachability, then energy.
		if (UserAccount.GetUserPetData() == null)
		{
			MessagePopup.ShowMessage("No pet");
		}
		else if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			MessagePopup.ShowMessage(MessagePool.Get("network disconnected"));
		}
		else
		{
			bool useRandomTicket = false;
			// The used-item list is rebuilt from the selection. The random ticket is left out, and
			// its drawn item is added later by SetRandomItem.
			UserAccount.usedItemList.Clear();
			foreach (InGameItemData selectedItem in GetSelectedItems())
			{
				if (selectedItem.itemId != ITEM_ID.RANDOM_ITEM_TICKET)
				{
					UserAccount.usedItemList[selectedItem.itemId] = new ItemShortData(ITEM_ID_Method.Code(selectedItem.itemId), 1);
				}
				else
				{
					useRandomTicket = true;
				}
			}
			if (UserAccount.Energy > 0)
			{
				NetworkPanelBehaviour.StartNetwork();
				// Disabling the button blocks a second start while the request is pending.
				gameStartButton.SetEnabled(false);
				if (BootStrapBehaviour.isOffLineMode)
				{
					if (useRandomTicket)
					{
						// Offline, the random booster is drawn locally and the game begins after
						// its popup.
						SetRandomItem(BoosterSlot.GetRandomBooster(), BeginLocalGame);
					}
					else
					{
						BeginLocalGame();
					}
				}
				else
				{
					BackBtnManager.Enable(false);
					// The back button stays disabled until the start request fails or the game
					// begins.
					CurrencyPanel.Instance.UseEnergy(SendItemRequest);
				}
			}
			else
			{
				// With no energy left, the message's callback opens the energy tab of the charge
				// popup.
				MessagePopup.ShowMessage(MessagePool.Get("No more energy"), UiPanelManager.GetPanel<ChargePopup>().OnClickEnergyTab);
			}
		}
	}

	private void BeginLocalGame()
	{
		NetworkPanelBehaviour.StartNetwork();
		CurrencyPanel.Instance.UseEnergy(BeginGame);
	}

	private List<InGameItemData> GetSelectedItems()
	{
		List<InGameItemData> list = new List<InGameItemData>();
		for (int i = 0; i < itemGrid.components.Length; i++)
		{
			InGameItemData boosterItem = GetBoosterItem(i);
			GameObjectSwitch checkBox = GetBoosterCell(i).checkBox;
			if (checkBox.IsOn())
			{
				list.Add(boosterItem);
			}
		}
		return list;
	}

	private void SendItemRequest()
	{
		List<InGameItemData> selectedItems = GetSelectedItems();
		List<ProductItemData> list = new List<ProductItemData>();
		SlotMachineType slotMachineType = SlotMachineType.NULL;
		foreach (InGameItemData item in selectedItems)
		{
			if (item.itemId == ITEM_ID.RANDOM_ITEM_TICKET)
			{
				// An owned ticket selects the ticket slot type, and without one the paid random
				// slot is requested.
				slotMachineType = ((UserAccount.GetItemCount(ITEM_ID.RANDOM_ITEM_TICKET) > 0) ? SlotMachineType.SLOT_CHASER_RANDOM_ITEM_BY_TICKET : SlotMachineType.SLOT_CHASER_RANDOM_ITEM);
			}
			else if (UserAccount.GetItemCount(item.itemId) == 0)
			{
				list.Add(new ProductItemData(item.productId, 1));
			}
			else
			{
				UserAccount.DecreaseItemCount(item.itemId, 1);
			}
		}
		WPGameStart.Request(list, slotMachineType, Recv_GameStart);
	}

	private void SetRandomItem(ITEM_ID randomItem, System.Action nextAction)
	{
		InGameItemInfo inGameItemInfo = GameData.GetInGameItemInfo(randomItem);
		// The drawn item is registered as used, then shown in the popup, and nextAction is handed
		// to it as the continuation.
		UserAccount.usedItemList[inGameItemInfo.itemId] = new ItemShortData(ITEM_ID_Method.Code(inGameItemInfo.itemId), 1);
		randomPopup.sprite.spriteName = "item_" + ITEM_ID_Method.Code(inGameItemInfo.itemId);
		randomItemDesc.text = inGameItemInfo.Skill;
		randomPopup.ShowMessage(inGameItemInfo.Name, nextAction);
		SoundResManager.Instance.Play(GameDefine.GameSound.ui_get_b);
	}

	private void Recv_GameStart(DaldaRo.AsyncHttpCommand<ReqGameStart, ResGameStart> cmd)
	{
		if (WPGameStart.PreCheck(cmd, Recv_GameStart))
		{
			// On success, the account data is reloaded from the response, missions are saved and
			// the promotion info is stored before deciding on a random item.
			UserAccount.LoadDataWithCMD(cmd);
			MissionManager.Instance.Save();
			GameData.SetPromotionInfo(cmd.res.inGameEvent);
			// A non-zero slot result means the server drew an item, so the game starts after its
			// popup.
			if (cmd.res.slotResultType != 0)
			{
				ITEM_ID randomItem = SlotMachineResultTypeMethod.ToItemId(cmd.res.slotResultType);
				SetRandomItem(randomItem, BeginGame);
			}
			else
			{
				BeginGame();
			}
		}
		else
		{
			// On failure, the back button, network indicator and start button are restored. One
			// energy is added back to the local count and the currency panel is redrawn.
			BackBtnManager.Enable(true);
			NetworkPanelBehaviour.EndOfNetwork();
			gameStartButton.defaultColor = Color.white;
			gameStartButton.SetEnabled(true);
			UserAccount.SetItemCount(ITEM_ID.ENERGY, UserAccount.Energy + 1);
			UiPanelManager.GetPanel<CurrencyPanel>().Refresh();
		}
	}

	private void BeginGame()
	{
		if (GameConfig.DOWNLOAD_ASSET)
		{
			// With downloadable assets, the loading scene is opened and told its target: the
			// tutorial scene when the in-game tutorial is open, otherwise the main game.
			PreloadedPool.Instance.sceneName = ((!MissionManager.Instance.IsInGameTutorialOpen()) ? Scene.MainGame.ToString() : Scene.tutorial.ToString());
			Scene_Method.LoadScene(Scene.LoadingMainGame);
		}
		else
		{
			Application.LoadLevel(Scene.MainGame.ToString());
		}
		BackBtnManager.Enable(true);
	}

	private void OnLevelUp(object param)
	{
		// The parameter arrives as a boxed int and is converted to the item id.
		ITEM_ID itemId = (ITEM_ID)(int)param;
		InGameItemData inGameItemData = UserAccount.GetInGameItemData(itemId);
		if (CheckGoldAmount(inGameItemData))
		{
			// Requests the next level, then plays the effect and redraws once the request
			// completes.
			ItemLevelUpRequest itemLevelUpRequest = new ItemLevelUpRequest(inGameItemData, inGameItemData.Level + 1);
			itemLevelUpRequest.Send(ShowLevelUpEffect);
		}
	}

	private void ShowLevelUpEffect()
	{
		levelUpEffect.StartEffect();
		Refresh();
	}
}
