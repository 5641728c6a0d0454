/*
 * Equips putOn in place of putOff for characters or pets, either locally or through the server.
 */
using DaldaRo;

public class ItemSelectionRequest {

  ITEM_ID putOn;
  ITEM_ID putOff;
  Callback onSuccess;

  public ItemSelectionRequest(ITEM_ID putOn, ITEM_ID putOff) {
    this.putOn = putOn;
    this.putOff = putOff;
  }

  /// <summary>
  /// True only for a character or pet the user owns; any other id gives false.
  /// </summary>
  public bool Contains(ITEM_ID item) {
    if (ITEM_ID_Method.IsPet(item)) {
      return UserAccount.GetUserPetData(item) != null;
    } else if (ITEM_ID_Method.IsChar(item)) {
      return UserAccount.GetUserCharData(item) != null;
    }
    return false;
  }

  public void Send(Callback endFunc = null) {
    this.onSuccess = endFunc;
    // Equal ids succeed with no change and no request.
    if (putOn == putOff) {
      SendSuccess();
    } else {
      bool selectLocally = BootStrapBehaviour.isOffLineMode;
      // Offline mode or an unowned id on either side forces the local path, e.g. equipping a
      // character not yet owned just sets SelectedGameCharID and saves.
      selectLocally |= Contains(putOff) == false;
      selectLocally |= Contains(putOn) == false;
      if (selectLocally) {     // 오프라인 일 경우
        if (ITEM_ID_Method.IsChar(putOn)) {
          UserAccount.SelectedGameCharID = putOn;
        } else if (ITEM_ID_Method.IsPet(putOn)) {
          UserAccount.SelectedGamePetID = putOn;
        }
        UserAccount.Save();
        SendSuccess();
      } else {
        WPWearItem.Request(putOn, putOff, Res_SelectItem);
      }
    }
  }

  void Res_SelectItem(AsyncHttpCommand<ReqWearItem, ResWearItem> cmd) {
    if (WPWearItem.PreCheck(cmd, Res_SelectItem) == false) {
      return;
    }
    UserAccount.SetItems(cmd.res.itemList);
    SendSuccess();
  }

  void SendSuccess() {
    if (onSuccess != null) {
      onSuccess();
    }
  }
}
