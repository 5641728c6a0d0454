/*
 * Buys one product with ruby. Offline it updates the account locally; online it sends the product
 * id and reports success after the server reply is loaded into the account.
 */
using DaldaRo;

public class ItemBuyWithRubyRequest {

  ItemInfo item;
  Callback onSuccess;

  string productId;
  int amount;

  public ItemBuyWithRubyRequest(ItemInfo item) {
    this.item = item;
    this.amount = 1;
    SetProductId(item.productId);
  }

  public ItemBuyWithRubyRequest(IAP iap) {
    this.productId = iap.productId;
    this.amount = 1;
    SetProductId(iap.productId);
  }

  /// <summary>
  /// This form keeps the id as given, without the RUBY suffix that the other two constructors add
  /// to ids ending in an underscore.
  /// </summary>
  public ItemBuyWithRubyRequest(string productId, int amount) {
    this.productId = productId;
    this.amount = amount;
  }

  private void SetProductId(string id) {
    productId = id;
    if (productId.EndsWith("_")) {
      productId += "RUBY";
    }
  }

  public void Send(Callback endFunc) {
    this.onSuccess = endFunc;

    if (BootStrapBehaviour.isOffLineMode) {
      if (this.item != null) {
        UserItem userItem = new UserItem(item.itemId);
        // Characters and pets are held once, so their amount is set to 1; other items add amount
        // to the current count.
        if (ITEM_ID_Method.IsChar(this.item.itemId) || ITEM_ID_Method.IsPet(this.item.itemId)) {
          userItem.amount = 1;
        } else {
          userItem.amount = UserAccount.GetItemCount(item.itemId) + amount;
        }
        userItem.level = 1;
        userItem.wearItem = true;
        UserAccount.SetItem(userItem);
        UserAccount.Save();
      } else {
        // Without an item, a GOLD or LIFE prefix picks which counter grows; other ids change
        // nothing before success is reported.
        if (productId.StartsWith("GOLD")) {
          UserAccount.SetItemCount(ITEM_ID.GAME_MONEY, UserAccount.GetItemCount(ITEM_ID.GAME_MONEY) + amount);
        } else if (productId.StartsWith("LIFE")) {
          UserAccount.SetItemCount(ITEM_ID.ENERGY, UserAccount.GetItemCount(ITEM_ID.ENERGY) + amount);
        }
      }
      SendSuccess();
    } else {
      WPPurchaseByRuby.Request(productId, 1, Res_Purchase, null);
    }
  }

  void Res_Purchase(AsyncHttpCommand<ReqPurchaseByRuby, ResPurchaseByRuby> cmd) {
    if (WPPurchaseByRuby.PreCheck(cmd, Res_Purchase) == false) {
      return;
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
