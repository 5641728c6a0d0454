/*
 * Refreshes the user's item list from the server and loads it into the account before calling
 * back; offline it calls back at once, and a failed precheck skips the callback.
 */
using DaldaRo;

public class ItemListRequest {

  Callback onSuccess;

  public ItemListRequest() {
  }

  public void Send(Callback successFunc) {
    this.onSuccess = successFunc;

    if (BootStrapBehaviour.isOffLineMode) {
      SendSuccess();
    } else {
      WPGetItemList.Request(Res_GetItemList, null);
    }
  }

  void Res_GetItemList(AsyncHttpCommand<ReqGetItemList, ResGetItemList> cmd) {
    if (WPGetItemList.PreCheck(cmd, Res_GetItemList) == false) {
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
