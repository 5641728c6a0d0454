/*
 * Converts accumulated active points into items. Offline it grants one ACTIVE_POINT item locally;
 * online it buys in whole batches of FRIEND_POINT_MAX, and with fewer points it reports success
 * without a request.
 */
using DaldaRo;

public class ItemBuyWithActionPointRequest {
  public const int FRIEND_POINT_MAX = 100;

  Callback onSuccess;

  public ItemBuyWithActionPointRequest() {
  }

  public void Send(Callback endFunc) {
    this.onSuccess = endFunc;
    if (BootStrapBehaviour.isOffLineMode) {
      UserAccount.AddItem(new UserItem(ITEM_ID.ACTIVE_POINT) { amount = 1 });
      UserAccount.Save();
      SendSuccess();
    } else if (UserAccount.ActivePoint >= FRIEND_POINT_MAX) {
      // Integer division sets the quantity, e.g. 250 points buy 2.
      WPPurchaseByActionPoint.Request(UserAccount.ActivePoint / FRIEND_POINT_MAX, Res_PurchaseByActionPoint, null);
    } else {
      SendSuccess();
    }
  }

  void Res_PurchaseByActionPoint(AsyncHttpCommand<ReqPurchaseByActionPoint, ResPurchaseByActionPoint> cmd) {
    if (WPPurchaseByActionPoint.PreCheck(cmd, Res_PurchaseByActionPoint) == false) {
      return;
    }
    UserAccount.SetItems(cmd.res.itemList);
    MissionManager.Instance.Save(SendSuccess);


  }

  void SendSuccess() {
    onSuccess();
  }
}
