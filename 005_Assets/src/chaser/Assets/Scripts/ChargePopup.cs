/*
 * Store popup with ruby, gold and energy tabs and two purchase paths. Each tab handler builds a
 * grid model from the GameData IAP list for that tab, using the current tab to pick icon grades,
 * and leaves only that grid active. A cash purchase runs as a callback chain: notice, confirm
 * dialog, server reservation, billing, server confirm, item reload, then a brief message and
 * currency refresh. A ruby purchase checks the local balance and sends an ItemBuyWithRubyRequest.
 * The chosen IAP is kept in a field that every step of a chain reads.
 */
using System;
using System.Collections;
using common.util;
using DaldaRo;

public class ChargePopup : PopupBehaviour {
	public UIGridLayout rubyTab;
	public UIGridLayout goldTab;
	public UIGridLayout energyTab;
	public PopupBehaviour buyWithCashPopup;
	public PopupBehaviour rubyAlertPopup;
	public CurrencyPopup currencyPopup;
	public CoinRuby storeCurrency;

    /// <summary>
    /// The tab handlers set this before CreateModel, which reads it.
    /// </summary>
    TabCode curTabCode;
	private IAP iap;
    /// <summary>
    /// Holds the reservation order id from Recv_BuyRuby until billing answers.
    /// </summary>
    private String orderId;

	public override void Init() {
    }

    public void Refresh() {
		UiPanelManager.GetPanel<CurrencyPanel>().Refresh();
		storeCurrency.RefreshCurrencySlot();
    }

	public enum TabCode {
		Ruby	= 0,
		Gold	= 1,
		Energy	= 2,
	}

	public void ShowTab(TabCode tabCode) {
		switch(tabCode) {
		case TabCode.Ruby:		OnClickRubyTab();		break;
		case TabCode.Gold:		OnClickGoldTab();	break;
		case TabCode.Energy:	OnClickEnergyTab();	break;
		}
	}

	private void OnClickClose() {
		SetVisible(false);
	}

	/// <summary>
	/// A description with bonus1 0.1 and no bonus2 reads (+10%), and the int cast truncates
	/// fractions. On the Ruby and Gold tabs, slots 0 and 1 keep grade 1, slots 2 and 3 get 2, slot
	/// 4 gets 3 and any later slot gets 2. On the Energy tab the grade is the position plus one.
	/// </summary>
	private UIGridModel CreateModel(IAP[] slotArr) {
		System.Collections.ArrayList arr = new System.Collections.ArrayList();
		int slotIndex = 0;
		string description;
		foreach(IAP iap in slotArr) {
			description = (iap.bonus2 == 0) ?
				String.Format("(+{0:N0}%)", (int)(iap.bonus1*100)) :
				String.Format("(+{0:N0}%[FF7215]+{1:N0}%[AB9261])", (int)(iap.bonus1 * 100), (int)(iap.bonus2*100));
			ChargeCellData cell = new ChargeCellData(iap, description);
            if (curTabCode == TabCode.Ruby || curTabCode == TabCode.Gold) {
				if (slotIndex == 4) cell.icon_grade = 3;
				else if (slotIndex > 1) cell.icon_grade = 2;
			} else {
				cell.icon_grade = slotIndex + 1;
			}
			slotIndex++;
			arr.Add(cell);
		}
		return new UIGridModel(arr);
	}

	public void OnClickRubyTab() {
        this.InsertIntoHead();
        // This must be set before CreateModel runs below.
        curTabCode = TabCode.Ruby;
        rubyTab.SetModel(CreateModel(GameData.GetRubyIAP()));
		SetTabActive(rubyTab);
	}

	public void OnClickGoldTab() {
		this.InsertIntoHead();
        curTabCode = TabCode.Gold;
        goldTab.SetModel(CreateModel(GameData.GetGoldIAP()));
        SetTabActive(goldTab);
	}

	public void OnClickEnergyTab() {
		this.InsertIntoHead();
        curTabCode = TabCode.Energy;
        energyTab.SetModel(CreateModel(GameData.GetEnergyIAP()));
        SetTabActive(energyTab);
	}

	private void OnClickCurrencyInfo() {
        WPCurrencyItemList.Request(Res_CurrencyItemList);
    }

    void Res_CurrencyItemList(DaldaRo.AsyncHttpCommand<ReqCurrencyItemList, ResCurrencyItemList> cmd) {
        if (!WPCurrencyItemList.PreCheck(cmd, Res_CurrencyItemList)) return;

        currencyPopup.Set(cmd.res.itemList);
        currencyPopup.InsertIntoHead();
    }

	private void OnClickBuyInfoWeb1() {
		LineManager.Instance.RequestTerms("LGAPP_ebiz_rules");
	}

	private void OnClickBuyInfoWeb2() {
		LineManager.Instance.RequestTerms("LGCHASER_sikin");
	}

    /// <summary>
    /// Activates the parent object of the chosen grid only and deactivates the other two.
    /// </summary>
    void SetTabActive(UIGridLayout tab) {
        var tabs = new UIGridLayout[] { rubyTab, goldTab, energyTab };
        foreach (var v in tabs) {
            v.transform.parent.gameObject.SetActive(v == tab);
        }
    }

	/// <summary>
	/// Starts the cash chain. iap must stay this product until the chain ends, since each later
	/// callback reads it.
	/// </summary>
	private void OnClickBuyRuby(object param){
		iap = (param as IAP);
		LineManager.Instance.RequestOneTimeNotice(SendBuyRuby);
	}

	void SendBuyRuby(string param) {
		buyWithCashPopup.ShowMessage(MessagePool.Get("Buy with ruby", iap.PriceUnit+iap.Price, iap.Name), SendBuyRuby2);
	}

	void SendBuyRuby2() {
        NetworkPanelBehaviour.StartNetwork();
        WPPurchaseRuby.Request(iap.productId, iap.Price.ToString(), Recv_BuyRuby);
    }

    void Recv_BuyRuby(DaldaRo.AsyncHttpCommand<ReqPurchaseReserve, ResPurchaseReserve> cmd) {
        if (!WPPurchaseRuby.PreCheck(cmd, Recv_BuyRuby)) return;

        NetworkPanelBehaviour.StartNetwork();
        orderId = cmd.res.orderId;
		LineManager.Instance.RequestBilling(iap.productId, iap.Price.ToString(), orderId, OnResponseBilling);
	}

	/// <summary>
	/// On success the confirm request receives the order id before it is cleared below. On failure
	/// the network indicator is ended here.
	/// </summary>
	private void OnResponseBilling(bool success) {
		if (success) {
            WPConfirm.Request(iap.productId, this.orderId, Res_Confirm);
		} else { //LINE Cash 구입 실패
			MessagePopup.ShowMessage(MessagePool.Get("purchase fails_1"));
            NetworkPanelBehaviour.EndOfNetwork();
        }
        orderId = null;
	}

    void Res_Confirm(DaldaRo.AsyncHttpCommand<ReqConfirm, ResConfirm> cmd) {
        if (!WPConfirm.PreCheck(cmd, Res_Confirm)) {
            log.Warn("#############Confirm_Fail");
            return;
        }
        NetworkPanelBehaviour.EndOfNetwork();
        log.Warn("#############Confirm_Success");
        WPGetItemList.Request(Res_GetItemList);
    }

	void Res_GetItemList(AsyncHttpCommand<ReqGetItemList, ResGetItemList> cmd) {
        if (!WPGetItemList.PreCheck(cmd, Res_GetItemList)) return;

        UserAccount.SetItems(cmd.res.itemList); 
        BuySuccess();
    }

	private void OnClickBuyWithRuby(object param){
		iap = (param as IAP);
		buyWithCashPopup.ShowMessage(
			MessagePool.Get("Buy with ruby", iap.Price+iap.PriceUnit, iap.Name),
			SendBuyWithRuby
		);
	}

	void SendBuyWithRuby() {
		// A shortfall opens the alert popup instead of sending the request.
		if (UserAccount.Ruby >= iap.Price) {
			ItemBuyWithRubyRequest request = new ItemBuyWithRubyRequest(iap);
			request.Send(BuySuccess);
		} else {
			rubyAlertPopup.InsertIntoHead();
		}
	}

	void BuySuccess() {
		UiPanelManager.ShowBriefMessage(MessagePool.Get("Buy item", iap.Name));
        Refresh();
	}


	/// <summary>
	/// When the app resumes while this component is enabled and a currency panel exists, the item
	/// list is reloaded and the panel refreshed.
	/// </summary>
	void OnApplicationPause(bool pause) {
		if (this.enabled && !pause && CurrencyPanel.Instance != null) {
			ItemListRequest request = new ItemListRequest();
            request.Send(CurrencyPanel.Instance.Refresh);
		}
	}
}
