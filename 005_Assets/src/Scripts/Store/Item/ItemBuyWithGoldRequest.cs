/*
 * Collects items for a gold purchase, then grants them locally when offline or buys them from the
 * server, calling back once done; an empty list succeeds at once.
 */
using System.Collections.Generic;
using DaldaRo;

public class ItemBuyWithGoldRequest {

  Callback onSuccess;
  List<ItemInfo> items = new List<ItemInfo>();
  List<ProductItemData> products = new List<ProductItemData>();

  public ItemBuyWithGoldRequest(params ItemInfo[] itemInfos) {
    foreach (var data in itemInfos) {
      Add(data);
    }
  }

  public void Add(ItemInfo item) {
    items.Add(item);
    string productId = item.productId;
    // Ids ending in an underscore get the GOLD suffix, e.g. "X_" becomes "X_GOLD"; other ids are
    // sent unchanged.
    if (productId.EndsWith("_")) {
      productId += "GOLD";
    }
    products.Add(new ProductItemData(productId, 1));
  }

  public void Send(Callback endFunc) {
    this.onSuccess = endFunc;

    if (items.Count > 0) {

      if (BootStrapBehaviour.isOffLineMode) {
        foreach (var item in items) {
          UserAccount.SetItem(new UserItem(item.itemId) { amount = 1, level = 1 });
        }
        UserAccount.Save();
        SendSuccess();
      } else {
        WPPurchaseByGameMoney.Request(products, Res_Purchase, null);
      }
    } else {
      SendSuccess();
    }


  }

  void Res_Purchase(AsyncHttpCommand<ReqPurchaseByGameMoney, ResPurchaseByGameMoney> cmd) {
    // A failed precheck returns without calling the success callback.
    if (WPPurchaseByGameMoney.PreCheck(cmd, Res_Purchase) == false) {
      return;
    }
    // Each coin-usage mission counter grows by the total gold price of the batch, e.g. items at
    // 300 and 500 add 800.
    foreach (var mission in MissionManager.Instance.Get<OverScoreMission>(true)) {
      if (mission.countType == MissionCountType.CoinUsage) {
        int goldAmount = 0;
        foreach (var item in items) {
          goldAmount += item.Gold;
        }
        mission.SetCount(mission.GetCount() + goldAmount);
      }
    }
    UserAccount.LoadDataWithCMD(cmd);
    SendSuccess();
  }

  void SendSuccess() {
    if (onSuccess != null) {
      onSuccess();
    }
  }
}
