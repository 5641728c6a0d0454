/*
 * Drives the store popup's character and pet tabs, builds the character grid and carries purchases
 * and equips through to requests. SetCharGrid turns every catalogue character into a
 * CharStoreCellData, and the cell buttons call the OnChar handlers with that data. A buy runs as a
 * chain: the handler checks the balance and stores itemToBuy, and the confirm callback sends the
 * buy request. Its success equips the bought character, and BuySuccess then refreshes and scrolls.
 * itemToBuy and saleProduct carry state between these steps because the callbacks take no
 * arguments.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CharStorePopup : PopupBehaviour {

  public CharLevelUpPopup levelUpPopup;
  public RankingPanel rankingPanel;
  public UIGridLayout charGrid;
  public GameObject[] charTab;
  public GameObject[] petTab;

  public UISprite[] imgCharTab;
  public UISprite[] imgPetTab;

  public CoinRuby coinRuby;
  public Animation charTabAni;
  public Animation petTabAni;

  public PetStorePopup petPopup;
  public TryCharacterPopup tryPopup;
  public FreePlaySalePopup salePopup;
  UserCharData selected;
  /// <summary>
  /// Set by each buy handler and read later by the request, selection and BuySuccess callbacks.
  /// </summary>
  CharInfo itemToBuy;
  string saleProduct;

  public override void Init() {
    SetCharGrid();
  }

  protected override void OnShowBegin() {
    petPopup.OnShowBegin();
    coinRuby.ShowPanel();
    Refresh();
    if (IsCharTab()) {
      OnCharTab();
    }
    // The sale popup appears only when the user returns from trying a character whose unlock
    // mission is still unmet; the return flag is cleared afterwards either way, so it shows once
    // per return.
    if (UserAccount.IsTryCharReturn() && !GameData.GetCharInfo(UserAccount.preTryCharId).GetMission().Evaluate())
    {
        salePopup.ShowPopup();
    }
    UserAccount.ClearTryCharReturn();
    // Runs after OnCharTab and overrides its animation choice: with the character tab showing,
    // charTabAni ends stopped and petTabAni playing.
    if (IsCharTab()) {
      charTabAni.Stop();
      petTabAni.PlayEx();
    } else {
      charTabAni.PlayEx();
      petTabAni.Stop();
    }
  }

  protected override void OnHideEnd() {
    base.OnHideEnd();
    UiPanelManager.GetPanel<RankingPanel>().Refresh();
    UiPanelManager.GetPanel<ReadyPanel>().Refresh();
  }

  public void Refresh() {
    // Hidden popups skip the rebuild; OnShowBegin runs Refresh again when the popup is shown.
    if (IsVisible() == false) {
      return;
    }
    if (IsCharTab()) {
      SetCharGrid();
    } else {
      petPopup.Refresh();
    }
    coinRuby.RefreshCurrencySlot();
  }

  void SetCharGrid() {
    CHAR_GRADE maxGrade = GetMaxCharGrade();

    UiPanelManager.GetPanel<RankingPanel>().sel = UserAccount.GetUserCharData();

    var cells = new List<CharStoreCellData>();

    foreach (var item in GameData.GetAllCharInfo()) {
      ITEM_ID id = item.itemId;
      UserCharData data = UserAccount.GetUserCharData(id);
      if (data != null) {
        bool selected = id == UserAccount.SelectedGameCharID;
        var cellData = new CharStoreCellData(data, selected, maxGrade, false);
        cells.Add(cellData);
      } else {
        // 무료 체험중이고, 아직 체험을 하지 않은 캐릭터일 경우.
        if (UserAccount.GetTodayFreePlayChar() == id && (UserAccount.IsCharFreePlayed(id) == false)) {
          // 제일 앞에 출력해야 한다.
          cells.Insert(0, new CharStoreCellData(item, false, maxGrade, true));
        }
        // Runs for every unowned character, so today's unplayed free-play character appears twice:
        // a free-play cell at the front and a normal cell in catalogue order.
        cells.Add(new CharStoreCellData(item, false, maxGrade, false));
      }
    }

    charGrid.SetModel(new UIGridModel(cells));
  }

  /// <summary>
  /// Returns the grade comparing lowest among owned characters, starting from C; with no owned
  /// characters, or none below C, the result is C.
  /// </summary>
  CHAR_GRADE GetMaxCharGrade() {
    CHAR_GRADE grade = CHAR_GRADE.C;
    foreach (var data in UserAccount.GetAllUserCharData()) {
      if (data.grade.CompareTo(grade) < 0) {
        grade = data.grade;
      }
    }
    return grade;
  }

  bool IsCharTab() {
    return charTab[0].gameObject.activeSelf;
  }

  void OnClickClose() {
    SetVisible(false);
  }

  void OnClickMission() {
    MessagePopup.ShowMessage(MessagePool.Get("Coming Soon"));
  }

  #region ScrollView_Test

  /// <summary>
  /// Only row 0 is searched; the first column whose cell holds target starts the scroll, and no
  /// match leaves the view where it is.
  /// </summary>
  void ScrollToCell(ITEM_ID target) {
    for (int i = 0; i < charGrid.GetColumnCount(); i++) {
      var uiCell = charGrid.GetCellComponent<CharStoreCell>(0, i);
      if (uiCell.GetCellData().GetId() == target) {
        StartCoroutine(ScrollToCol(i));
        break;
      }
    }
  }

  IEnumerator ScrollToCol(int col) {
    // Waits one frame, so the panel is measured and moved on the next frame rather than during the
    // call that started it.
    yield return null;
    float clipWidth = charGrid.GetComponent<UIPanel>().clipRange.z; // 객체 너비
    float slotMaxWidth = charGrid.GetColumnCount() * 219 - clipWidth;

    UIDraggablePanel panel = charGrid.GetComponent<UIDraggablePanel>();
    panel.ResetPosition();
    const float CLIP_WIDTH = 330f;
    // Offset is the target column's left edge minus 330, clamped to 0 and to slotMaxWidth. E.g.
    // cellSize.x 219, column 5, 10 columns and clip width 800 give 1095 - 330 = 765, under the cap
    // 2190 - 800 = 1390, so the panel moves 765 left.
    float scrollWidth = charGrid.cellSize.x * col - CLIP_WIDTH;

    if (scrollWidth < 0) {
      scrollWidth = 0;
    } else if (scrollWidth > slotMaxWidth) {
      scrollWidth = slotMaxWidth;
    }
    panel.MoveRelative(new Vector3(-scrollWidth, 0, 0));
  }

  #endregion ScrollView_Test

  public void OnClickCharTab() {
    OnCharTab();
  }

  public void OnCharTab() {
    charTabAni.PlayEx();
    petTabAni.Stop();
    SetVisible(charTab, true);
    SetVisible(petTab, false);
    ScrollToCell(UserAccount.SelectedGameCharID);
    imgCharTab[0].spriteName = "txt_character_active";
    imgCharTab[1].spriteName = "tab_left_deactive";
    imgCharTab[2].spriteName = "tab_char_active";
    imgPetTab[0].spriteName = "txt_pet_deactive";
    imgPetTab[1].spriteName = "tab_right_active";
    imgPetTab[2].spriteName = "tab_pet_active";
  }

  public void OnPetTab() {
    charTabAni.Stop();
    petTabAni.PlayEx();
    SetVisible(charTab, false);
    SetVisible(petTab, true);
    petPopup.ScrollSelected();
    imgCharTab[0].spriteName = "txt_character_deactive";
    imgCharTab[1].spriteName = "tab_left_active";
    imgCharTab[2].spriteName = "tab_char_active";
    imgPetTab[0].spriteName = "txt_pet_active";
    imgPetTab[1].spriteName = "tab_right_deactive";
    imgPetTab[2].spriteName = "tab_pet_active";
  }

  /// <summary>
  /// Unowned characters get a temporary UserCharData from the catalogue and the flag false; owned
  /// ones pass their real data and true. The free-play flag is passed through in both cases.
  /// </summary>
  void OnCharUpgrade(object param) {
    var data = param as CharStoreCellData;
    ITEM_ID id = data.GetId();
    var charData = UserAccount.GetUserCharData(id);
    if (charData == null) {
      levelUpPopup.Set(data, new UserCharData(GameData.GetCharInfo(id)), false, data.IsFreePlay());
      levelUpPopup.InsertIntoHead();
    } else {
      levelUpPopup.Set(data, charData, true, data.IsFreePlay());
      levelUpPopup.InsertIntoHead();
    }
  }

  void OnCharSelected(object param) {   // 캐릭터 장착
    var data = param as CharStoreCellData;
    ITEM_ID id = data.GetId();

    // Equips the chosen character in place of the equipped one; the grid refreshes only after the
    // request reports success.
    ItemSelectionRequest request = new ItemSelectionRequest(
        putOn: id,
        putOff: UserAccount.SelectedGameCharID);
    request.Send(() => Refresh());
  }

  void OnCharBuyWithRuby(object param) {    // 캐릭터 구매하기 ( Ruby )
    var data = param as CharStoreCellData;
    ITEM_ID id = data.GetId();
    itemToBuy = GameData.GetCharInfo(id);

    if (UserAccount.Ruby >= itemToBuy.
      Ruby) {
    ConfirmPopup.ShowMessage(
        MessagePool.Get("Confirm buy", itemToBuy.Ruby + " " + MessagePool.Get("Ruby"), itemToBuy.Name),
        RequestBuyWithRuby,
        OnClickCancel);
    } else {
          UiPanelManager.GetPanel<PopupBehaviour>(UiDefine.PANEL.AlertRubyPopup).ShowMessage(string.Empty);
    }
  }

  void OnCharBuyWithGold(object param) {    // 캐릭터 구매하기 ( Gold )
    var data = param as CharStoreCellData;
    ITEM_ID id = data.GetId();
    itemToBuy = GameData.GetCharInfo(id);

    if (UserAccount.Gold >= itemToBuy.Gold)
    {
        ConfirmPopup.ShowMessage(
            MessagePool.Get("Confirm buy", itemToBuy.Gold + " " + MessagePool.Get("Coin"), itemToBuy.Name),
            RequestBuyWithGold,
            OnClickCancel);
    } else {
          UiPanelManager.GetPanel<PopupBehaviour>(UiDefine.PANEL.AlertGoldPopup).ShowMessage(string.Empty);
    }
  }

  void OnCharBuyWithSale(object param) {
    // Unlike the other buy handlers, the parameter here is the ITEM_ID itself, not a
    // CharStoreCellData.
    ITEM_ID id = (ITEM_ID)param;
    itemToBuy = GameData.GetCharInfo(id);

    var saleInfo = itemToBuy.saleProduct;
    if (saleInfo == null) {
      BasePanel.log.Error("No sale product", itemToBuy);
    } else if (UserAccount.Ruby >= saleInfo.price) {
      saleProduct = saleInfo.productId;
      ConfirmPopup.ShowMessage(
        MessagePool.Get("Confirm buy", saleInfo.price + " " + MessagePool.Get("Ruby"), itemToBuy.Name),
        RequestBuyWithSale,
        OnClickCancel);
    } else {
          UiPanelManager.GetPanel<PopupBehaviour>(UiDefine.PANEL.AlertRubyPopup).ShowMessage(string.Empty);
    }
  }

  // ==========================
  void RequestBuyWithGold() {    // 골드 캐릭터 구매를 서버로 요청하기
    ItemBuyWithGoldRequest request = new ItemBuyWithGoldRequest();
    request.Add(itemToBuy);
    request.Send(RequestSelect);
  }

  void RequestBuyWithRuby() {    // 루비 캐릭터 구매를 서버로 요청하기
    ItemBuyWithRubyRequest request = new ItemBuyWithRubyRequest(itemToBuy);
    request.Send(RequestSelect);
  }

  void RequestBuyWithSale() {
    ItemBuyWithRubyRequest request = new ItemBuyWithRubyRequest(saleProduct, amount: 1);
    request.Send(RequestSelect_HideSale);
    // Cleared after Send, since the request has already stored the product id.
    saleProduct = null;
  }

  void OnClickCancel() {}

  /// <summary>
  /// After a successful purchase, the bought character is equipped in place of the current one
  /// before BuySuccess runs.
  /// </summary>
  void RequestSelect() {
    levelUpPopup.HidePanel();

    ItemSelectionRequest request = new ItemSelectionRequest(
        putOn: itemToBuy.itemId, 
        putOff: UserAccount.SelectedGameCharID);
    request.Send(BuySuccess);
  }

  void RequestSelect_HideSale() {
    salePopup.HidePanel();

    ItemSelectionRequest request = new ItemSelectionRequest(
        putOn: itemToBuy.itemId,
        putOff: UserAccount.SelectedGameCharID);
    request.Send(BuySuccess);
  }


  void BuySuccess() {   // 캐릭터 구매 성공 후 처리
    UiPanelManager.GetPanel<MessagePanel>().ShowMessage(MessagePool.Get("Buy item", itemToBuy.Name));
    Refresh();
    if (IsCharTab()) {
      ScrollToCell(UserAccount.SelectedGameCharID);
    }
    SoundResManager.Instance.Play(GameDefine.GameSound.ui_get_b);
  }

  #region FREE_PLAY

  /// <summary>
  /// Opens the try popup for the cell's character and waits for the user; BeginFreePlay instead
  /// closes the level-up popup and starts the run at once through OnClickRun.
  /// </summary>
  public void OnFreePlay(object param) {
    var data = param as CharStoreCellData;
    var charId = data.GetId();
    tryPopup.Set(charId, ITEM_ID.SALLY_ANGEL);
    tryPopup.InsertIntoHead();
  }

  public void BeginFreePlay(object param) {
    levelUpPopup.Close();
    var data = param as CharStoreCellData;
    var charId = data.GetId();
    tryPopup.Set(charId, ITEM_ID.SALLY_ANGEL);
    tryPopup.OnClickRun();
  }

  #endregion
}
