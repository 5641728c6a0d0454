/*
 * Raises an item's level by one for gold, reading price, level and the max flag from the
 * character, pet or in-game item data that matches the id. Offline it bumps the level in place,
 * saves and records the new level in GamePrefs. Online it sends level + 1 and applies the returned
 * items. Lack of gold triggers the alert and the fail callback.
 */
using DaldaRo;

public class ItemLevelUpRequest {

  ItemInfo item;
  int nextLevel;
  Callback onSuccess;
  Callback onFail;

  int gold;
  int level;
  bool maxLevel;
  
  public ItemLevelUpRequest(ItemInfo itemInfo, int nextLevel) {
    this.item = itemInfo;
    this.nextLevel = nextLevel;
  }

  public void Send(Callback successFunc) {
    Send(successFunc, null);
  }

  public void Send(Callback successFunc, Callback failFunc) {
    this.onSuccess = successFunc;
    this.onFail = failFunc;
    if (ITEM_ID_Method.IsChar(item.itemId)) {
      UserCharData data = UserAccount.GetUserCharData(item.itemId);
      gold = data.GetUpgradePrice();
      // level is read before any offline increment, so level + 1 below is the new level.
      level = data.Level;
      maxLevel = data.IsMaxLevel();
      if (BootStrapBehaviour.isOffLineMode && UserAccount.Gold >= gold && maxLevel == false) {
        data.Level = data.Level + 1;
      }

    } else if (ITEM_ID_Method.IsPet(item.itemId)) {
      UserPetData data = UserAccount.GetUserPetData(item.itemId);
      gold = data.GetUpgradePrice();
      level = data.Level;
      maxLevel = data.IsMaxLevel();
      if (BootStrapBehaviour.isOffLineMode && UserAccount.Gold >= gold && maxLevel == false) {
        data.Level = data.Level + 1;
      }

    } else {
      InGameItemData data = UserAccount.GetInGameItemData(item.itemId);
      gold = data.GetUpgradePrice();
      level = data.Level;
      maxLevel = data.IsMaxLevel();
      if (BootStrapBehaviour.isOffLineMode && UserAccount.Gold >= gold && maxLevel == false) {
        data.Level = data.Level + 1;
      }

    }

    if (UserAccount.Gold < gold) {
          UiPanelManager.GetPanel<PopupBehaviour>(UiDefine.PANEL.AlertGoldPopup).ShowMessage(string.Empty);
      SendFail();
    } else if (maxLevel == false) {
      if (BootStrapBehaviour.isOffLineMode) {
        UserAccount.Save();
        common.config.GamePrefs.SetInt(this.item.itemId.ToString(), this.level + 1);
        SendSuccess();
      } else {
        WPItemLevelUp.Request(item, level + 1, Res_ItemLevelUp);
      }
    }
  }

  void Res_ItemLevelUp(AsyncHttpCommand<ReqItemLevelUp, ResItemLevelUp> cmd) {
    if (WPItemLevelUp.PreCheck(cmd, Res_ItemLevelUp) == false) {
      // Unlike the other requests in this group, a failed precheck here reports failure.
      SendFail();
      return;
    }
    UserAccount.SetItems(cmd.res.itemList);
    // The success callback runs before the coin-usage missions add the spent gold and are saved.
    SendSuccess();
    foreach (var mission in MissionManager.Instance.Get<OverScoreMission>(true)) {
      if (mission.countType == MissionCountType.CoinUsage) {
        mission.SetCount(mission.GetCount() + gold);
      }
    }
    MissionManager.Instance.Save(null);
  }

  void SendSuccess() {
    if (onSuccess != null) {
      onSuccess();
    }
  }

  void SendFail() {
    if (onFail != null) {
      onFail();
    }
  }
}
