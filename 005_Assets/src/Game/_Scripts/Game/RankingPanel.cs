/*
 * Shows the ranking screen: it fills the ranking grid and the selected character and pet
 * thumbnails, scrolls to the player's own rank, then runs a chain of startup popups through an
 * ActionQueue. Each queued step receives the queue and must call Next, either directly or from the
 * server response it waits for, or the chain stops there. Promotion banners from the server are
 * merged with a per-day history file that a protobuf serializer writes under the persistent data
 * path, and the entries whose show flag is set go to the promotion popup. It also handles the
 * ready, invite, store and energy-send buttons, and it sends the current character selection when
 * the panel is disabled or the app is paused.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using ProtoBuf.Meta;
using LinePartyPromotion;
using UnityEngine;

public class RankingPanel : BasePanel {

    /// <summary>
    /// Prefs flag set to true once the LINE ID notice has been queued at startup, so later visits
    /// skip it.
    /// </summary>
    private const string LINE_NOTICE_POPUP_PREF = "line_notice_popup";
    /// <summary>
    /// Separate prefs flag for the same notice, shown the first time the invite button is pressed.
    /// </summary>
    private const string LINE_NICKNAME_POPUP_PREF = "line_nickname_popup";
    /// <summary>
    /// Content key used when a promotion has no entry for the current LINE language.
    /// </summary>
    private const string DefaultLanguage = "EN";

    public CharStorePopup charStore;
    public UIGridLayout userGrid, characterGrid;
    public CoverFlow coverFlow;
    public GameObject[] pet;

    public UITexture charThumbnail, petThumbnail;
    public UILabel petLevel, charLevel;
    public UISprite petClass, charClass;

    public ToolBar toolbar;
    public MissionNoticePopup missionNoticePopup;
    public DailyRewardPopup dailyRewardPopup;
    public TryCharacterPopup tryCharacterPopup;
    public AccumulativeLoginRewardPopup accumulativeLoginPopup;
    public InviteFriendPopup invitePopup;
    public GuestLoginPopup guestLoginPopup;
    public WeeklyRankingPopup weeklyRankingPopup;
    public UILabel weeklyResetTimer;

    public UIDraggablePanel rankDraggablePanel;

    public UserCharData sel;
    public UnityEngine.Color32 selectedCharColor = Color.white;
    public UnityEngine.Color32 deselectedCharColor = new UnityEngine.Color(0.7f, 0.7f, 0.7f, 0.7f);

    public PopupBehaviour sendCompletePopup;

    static private bool firstIn;

    /// <summary>
    /// Promotion entries for today, loaded from and saved to the history file; OnActivePromotion
    /// changes their show flags.
    /// </summary>
    List<PromotionInfo> promotionHistory = new List<PromotionInfo>();
    /// <summary>
    /// Scratch list used while filtering the loaded history in Res_PromotionList.
    /// </summary>
    List<PromotionInfo> tempPromotionList = new List<PromotionInfo>();
    public PromotionPopup promotionPopup;

    RankingData rankData;

    /// <summary>
    /// Chains the startup popups so they open one after another; see OnShowBegin for the order.
    /// </summary>
    ActionQueue actionQueue = new ActionQueue();

    public override void Init()
    {
        UserAccount.ClearFreePlayCharacter();

        sel = UserAccount.GetUserCharData();
        if (GameConfig.DOWNLOAD_ASSET) {
            PreloadedPool.Instance.sceneName = Scene.MainGame.ToString();
        }
        GameSoundBehaviour.Instance.PlayBGM( GameDefine.GameSound.music_ui );
    }

    void StartTutorial() {
        StartCoroutine(StartTutorial0());
    }

    /// <summary>
    /// Waits half a second, then loads the tutorial. With downloaded assets it goes through the
    /// loading scene, with the pool's target scene set to the tutorial.
    /// </summary>
    IEnumerator StartTutorial0() {
        yield return new WaitForSeconds(0.5f);
        if (GameConfig.DOWNLOAD_ASSET) {
            PreloadedPool.Instance.sceneName = Scene.tutorial.ToString();
            Application.LoadLevel(Scene.LoadingMainGame.ToString());
        } else {
            Application.LoadLevel(Scene.tutorial.ToString());
        }
    }

    /// <summary>
    /// Matches by substring after upper-casing, so "All" or "ios,android" both pass; a type with
    /// neither ALL nor ANDROID is rejected.
    /// </summary>
    private bool IsPromotionDevice(string deviceType) {
        string upperType = deviceType.ToUpper();
        if (upperType.Contains(DeviceType.ALL.ToString())) {
            return true;
        }
        return upperType.Contains(DeviceType.ANDROID.ToString());
    }

    /// <summary>
    /// 表示部分のプロモーションの情報を含めたのリストの初期化
    /// </summary>
    /// <param name="promotions"></param>
    private void InitPromotionInfo(List<Promotion> promotions) {
        // Any promotion whose content has neither the current language nor the default one is
        // skipped.
        bool needSave = false;
        foreach (Promotion p in promotions) {
            if (IsPromotionDevice(p.deviceType)) {
                // 言語ごとに追加
                string lang = LineManager.language.ToUpper();
                if (p.content.ContainsKey(lang)) {
                    // The flags are OR-ed together so that several additions lead to a single save
                    // after the loop.
                    needSave |= AddPromotion(p, lang);
                } else if (p.content.ContainsKey(DefaultLanguage)) {
                    needSave |= AddPromotion(p, DefaultLanguage);
                }

            }
        }
        if (needSave) {
            SavePromotionHistory();
        }
    }
    /// <summary>
    /// The image URL serves as the entry id. A new entry starts with show set to true and today's
    /// date. The method returns true only when it added something, and false for an empty URL or
    /// one already in the history.
    /// </summary>
    private bool AddPromotion(Promotion p, string locale) {
        bool needSave = false;
        PromotionContent content = p.content[locale];
        if (string.IsNullOrEmpty(content.imageUrl)) {
            return false;
        }

        // Same DateTime.Today string format that Res_PromotionList compares against, so history
        // entries are matched by calendar day.
        string date = DateTime.Today.ToString();
        bool needAdd = true;
        foreach (var info in promotionHistory) {
            if (info.id == content.imageUrl) {
                needAdd = false;
                break;
            }
        }
        if (needAdd) {
            PromotionInfo newPromotion = new PromotionInfo(content.imageUrl, date, true, locale);
            newPromotion.exposureIdx = p.exposureIdx;
            promotionHistory.Add(newPromotion);
            needSave = true;
        }
        return needSave;
    }
    private bool ContainPromotion(List<PromotionInfo> promotionList, string imageUrl) {
        foreach (PromotionInfo info in promotionList) {
            if (info.id == imageUrl) {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 各プロモーションの情報(表示するかどうか等)を保持している。
    /// </summary>
    private void Res_PromotionList(DaldaRo.AsyncHttpCommand<ReqPromotionList, ResPromotionList> cmd) {
        // If PreCheck fails, the method returns before actionQueue.Next.
        if (!WPPromotionList.PreCheck(cmd, Res_PromotionList)) {
            return;
        }
        // Static flag, so ShowPromotionPopup skips the request on later shows of the panel.
        PromotionPopup.showed = true;

        List<PromotionInfo> showPList = new List<PromotionInfo>();
        //ファイルがあるなら読み込み。
        promotionHistory = LoadPromotionHistory();

        string date = DateTime.Today.ToString();

        tempPromotionList.Clear();
        
        // 履歴上に存在するバナー
        foreach (PromotionInfo info in promotionHistory) {
            if (info.date == date) {
                foreach (var getP in cmd.res.promotionList) {
                    string lang = LineManager.language.ToUpper();
                    // Stays null when the banner has neither language, and the null leads to the
                    // banner being skipped.
                    string imageUrl = null;
                    if (getP.content.ContainsKey(lang)) {
                        imageUrl = getP.content[lang].imageUrl;
                    } else if (getP.content.ContainsKey(DefaultLanguage)) {
                        imageUrl = getP.content[DefaultLanguage].imageUrl;
                        lang = DefaultLanguage;
                    }
                    if (string.IsNullOrEmpty(imageUrl) || ContainPromotion(tempPromotionList, imageUrl)) {
                        continue;
                    }

                    if (info.id == imageUrl && info.locale == lang) {
                        tempPromotionList.Add(info);
                        break;
                    }
                }
            }
        }
        // The history is replaced by the filtered list, then InitPromotionInfo adds banners not
        // yet seen today with show set to true.
        promotionHistory.Clear();
        promotionHistory.AddRange(tempPromotionList);

        // 表示データを生成
        InitPromotionInfo(cmd.res.promotionList);

        // 表示状態のもの
        foreach (var info in promotionHistory) {
            if (info.show) {
                showPList.Add(info);
            }
        }
        if (showPList.Count > 0) {
            promotionPopup.Set(showPList, OnActivePromotion, SavePromotionHistory);
            promotionPopup.EnqueuePanel();
        }

        actionQueue.Next();
    }

    /// <summary>
    /// Shown at most once per calendar day; the prefs key holds the date string of the last
    /// showing.
    /// </summary>
    private void ShowReviewEvent() {
        string date = DateTime.Today.ToString();
        string checkDate = common.config.GamePrefs.GetString("review_event", string.Empty);
        if (string.IsNullOrEmpty(checkDate) == true || date != checkDate) {
            common.config.GamePrefs.SetString("review_event", date);
            ReviewPopup.ShowMessage(MessagePool.Get("review_event"));
        }
    }

    private void OnActivePromotion(PromotionInfo promotionInfo, bool show)
    {
        if (promotionInfo != null)
        {
            promotionInfo.show = show;
        }
    }

    private void Res_WeeklyRanking(DaldaRo.AsyncHttpCommand<ReqWeeklyRanking, ResWeeklyRanking> cmd) {
        if (!WPWeeklyRanking.PreCheck(cmd, Res_WeeklyRanking)) {
            return;
        }
        if (cmd.res.rewardItem != null) {
            foreach( UserItem u in cmd.res.rewardItem ) {
                UserAccount.AddItem(u);
            }
        }
        weeklyRankingPopup.EnqueuePanel(cmd.res);
        actionQueue.Next();
    }

    bool MoveToTutorial() {
        return MissionManager.Instance.IsOpen(MissionManager.INGAME_TUTORIAL, true) && GameConfig.TUTORIAL;
    }

    /// <summary>
    /// Ranks are 1-based and grid rows 0-based. The scroll brings the cell to about the middle of
    /// the clip area. Example: a cell at y = -600 with a clip height of 400 gives a scroll of 600 -
    /// 200 = 400. A cell in the top half of the view gives 0, so the panel is left as it is.
    /// </summary>
    void ScrollToMyRank() {
        if (UserAccount.GetMyRanking() == null)
            return;

        int myRank = UserAccount.GetMyRanking().rank;
        Transform gridCell = userGrid.GetCell(myRank - 1, 0);
        if (gridCell == null)
            return;

        float clipHeight = rankDraggablePanel.GetComponent<UIPanel>().clipRange.w;
        float scrollAmount = Mathf.Max(0f, -gridCell.localPosition.y - clipHeight * 0.5f); 
        if (scrollAmount != 0) {
            rankDraggablePanel.ResetPosition();
            rankDraggablePanel.MoveRelative(new Vector3(0f, scrollAmount));
        }
    }

    protected override void OnShowBegin ()
    {
        Refresh();
        ScrollToMyRank();

        // No startup popups while the tutorial scene is in progress.
        if (!TutorialScene.InProgress) {
            ShowGuestLoginPopup();
            // While the in-game tutorial is open, only the tutorial prompt is queued, plus the
            // character store if the player is returning from a character trial.
            if (MissionManager.Instance.IsInGameTutorialOpen()) {
                actionQueue.Enqueue(ShowTutorialPopup);
            } else {
                // The server-backed steps are left out in offline mode.
                if (! BootStrapBehaviour.isOffLineMode) {
                    actionQueue.Enqueue(ShowPromotionPopup);
                    actionQueue.Enqueue(ShowDailyRewardPopup);
                    actionQueue.Enqueue(ShowWeeklyRankingPopup);
                }
                actionQueue.Enqueue(ShowLineIdPopup);
                actionQueue.Enqueue(ShowMissionNoticePopup);
                if (MissionManager.Instance.IsOpen(MissionManager.REVIEW, true)) {
                    ShowReviewEvent();
                }
                if ( !BootStrapBehaviour.isOffLineMode ) {
                    actionQueue.Enqueue(ShowFreeCharPopup);
                }
            }
            if ( UserAccount.IsTryCharReturn() ) {
                actionQueue.Enqueue(ShowCharStoreInQueue);
            }
            // Starts the chain; each step advances it from then on.
            actionQueue.Next();
        }
    }

    void ShowGuestLoginPopup() {
    }
    void ShowTutorialPopup(ActionQueue queue) {
        MessagePopup.EnqueueMessage(MessagePool.Get("tuto_open"), StartTutorial);
        queue.Next();
    }
    /// <summary>
    /// Picks the login rewards whose questId equals this week's login count. The popup is queued
    /// only for LINE login, with a count above zero and at least one matching reward.
    /// </summary>
    void ShowDailyRewardPopup(ActionQueue queue) {
        if( UserAccount.IsTodayFirstLogin ) {
            List<QuestReward> todayReward = new List<QuestReward>();
            foreach( QuestReward r in UserAccount.loginReward ) {
                if( r.questId == UserAccount.WeekLoginCount ) {
                    todayReward.Add(r);
                }
            }
            if( LineManager.Instance.IsLineLogin && UserAccount.WeekLoginCount > 0 && todayReward.Count > 0) {
                dailyRewardPopup.EnqueuePanel();
            }
        }
        queue.Next();
    }

    /// <summary>
    /// Clears IsTodayFirstLogin after use. This step is queued after the daily reward step, so both
    /// see the flag. In offline mode this step is not queued, so the flag stays set.
    /// </summary>
    void ShowFreeCharPopup(ActionQueue queue) {
        if( UserAccount.IsTodayFirstLogin ) {
            ITEM_ID todayFreePlayCharId = UserAccount.GetTodayFreePlayChar();

            // An id of 0 means there is no free character today.
            if(todayFreePlayCharId != 0 ) {
                if(!UserAccount.IsCharFreePlayed( todayFreePlayCharId ) ) {
                    tryCharacterPopup.Set( todayFreePlayCharId, ITEM_ID.SALLY_ANGEL );
                    tryCharacterPopup.EnqueuePanel();
                }
            }
            UserAccount.IsTodayFirstLogin = false;
        }
        queue.Next();
    }

    void ShowLineIdPopup( ActionQueue queue )
    {
        if( !LineManager.Instance.IsGuestLogin && !common.config.GamePrefs.GetBool(LINE_NOTICE_POPUP_PREF, false) ) { 
            MessagePopup.EnqueueMessage(MessagePool.Get("Line id notice"));
            common.config.GamePrefs.SetBool(LINE_NOTICE_POPUP_PREF, true);
        }
        queue.Next();
    }

    /// <summary>
    /// When the request is sent, Res_WeeklyRanking calls Next. The week flag is cleared in both
    /// inner branches, so the request happens at most once per first login of the week.
    /// </summary>
    void ShowWeeklyRankingPopup(ActionQueue queue) {
        if (LineManager.Instance.IsLineLogin && UserAccount.IsWeekFirstLogin) {
            if (UserAccount.BestScore > 0) {
                WPWeeklyRanking.Request(Res_WeeklyRanking);
            } else {
                queue.Next();
            }
            UserAccount.IsWeekFirstLogin = false;
        } else {
            queue.Next();
        }
    }

    string GetPromotionHistoryPath()
    {
        return common.util.StringUtil.CombinePath(new string[] { Application.persistentDataPath, "p_r_s" });
    }
    /// <summary>
    /// OpenOrCreate creates an empty file if none exists. The whole file is read into memory and
    /// then deserialized as a Promotions wrapper. Any exception yields an empty list instead of
    /// throwing.
    /// </summary>
    List<PromotionInfo> LoadPromotionHistory()
    {
        List<PromotionInfo> promotionList = null;

        string path = GetPromotionHistoryPath();

        try
        {
            FileStream stream = new FileStream(path, FileMode.OpenOrCreate);
            if (stream != null)
            {
                byte[] data = new byte[stream.Length];
                // Convert.ToInt32 throws for lengths above int.MaxValue, and the catch below turns
                // that into an empty list.
                stream.Read(data, 0, Convert.ToInt32(stream.Length));
                stream.Close();

                var serializer = new PromotionSerializer();
                promotionList = new List<PromotionInfo>();
                Promotions pool;
                using (MemoryStream m = new MemoryStream(data)) {
                    pool = serializer.Deserialize(m, null, typeof(Promotions)) as Promotions;
                    promotionList = pool.promotionList;
                }
            }
        }
        catch (Exception e)
        {
            promotionList = new List<PromotionInfo>();
            Debug.Log("exception on patcher when load a file : " + e.Message);
        }

        return promotionList;
    }
    /// <summary>
    /// Overwrites the file with the current promotionHistory list by deleting it and writing it
    /// again. Serialization or file errors inside the try are logged and not rethrown.
    /// </summary>
    void SavePromotionHistory()
    {
        Promotions promotions = new Promotions();
        promotions.promotionList = promotionHistory;
        var serializer = new PromotionSerializer();

        var path = GetPromotionHistoryPath();

        // if exist remove
        if (File.Exists(path))
        {
            File.Delete(path);
        }

        try
        {
            using (FileStream filestream = File.Open(path, FileMode.OpenOrCreate))
            {
                serializer.Serialize(filestream, promotions);
            }
        }
        catch (Exception exception)
        {
            Debug.LogError(exception.Message);
            return;
        }
    }
    /// <summary>
    /// Requests banners only once per run, because the static PromotionPopup.showed is set in the
    /// response.
    /// </summary>
    void ShowPromotionPopup(ActionQueue queue) {
        if (!PromotionPopup.showed) {
            WPPromotionList.Request(Res_PromotionList);
        } else {
            queue.Next();
        }
    }

    /// <summary>
    /// The queue advances in OpenMissionNoticePopup, after the mission server data arrives.
    /// </summary>
    void ShowMissionNoticePopup(ActionQueue queue) {
        MissionManager.Instance.RequestServerData(OpenMissionNoticePopup);
    }

    void OpenMissionNoticePopup() {
        if (MissionPopup.RefreshNewlyCompleted()) {
            missionNoticePopup.EnqueuePanel();
        }
        actionQueue.Next();
    }

    void CompleteHiddenMission(ActionQueue queue) {
        MissionManager.Instance.CompleteHidden(null);
    }

    protected override void OnShowEnd ()
    {
        
    }

    protected override void OnHideBegin ()
    {
        
    }
    protected override void OnHideEnd ()
    {
        
    }

    /// <summary>
    /// Sends the selected character and game character to the server first; the panel changes to
    /// Ready only in that request's callback.
    /// </summary>
    void OnClickReady()
    {
        ItemSelectionRequest request = new ItemSelectionRequest( sel.itemId, UserAccount.SelectedGameCharID );
        request.Send( new Callback( MoveToReadyPanel ) );
    }

    void MoveToReadyPanel()
    {
        UiPanelManager.Instance.ChangePanel(UiDefine.PANEL.Ready);
    }

    /// <summary>
    /// Guests get the login popup. Other players see the LINE ID notice before their first invite,
    /// with the invite request as its callback. The flag is stored at once, so the notice does not
    /// show again even if it is dismissed.
    /// </summary>
    void OnClickEvent()
    {
        if (LineManager.Instance.IsGuestLogin) {
            guestLoginPopup.EnqueuePanel();
        } else {
            if( !common.config.GamePrefs.GetBool(LINE_NICKNAME_POPUP_PREF, false) ) {
                MessagePopup.ShowMessage(MessagePool.Get("Line id notice"), SendInviteList);
                common.config.GamePrefs.SetBool(LINE_NICKNAME_POPUP_PREF, true);
            } else {
                SendInviteList();
            }
        }
    }

    void SendInviteList()
    {
        WPFriendList4Inviting.Request(Recv_GetFriend4Iniviting);
    }

    void Recv_GetFriend4Iniviting(DaldaRo.AsyncHttpCommand<ReqFriendList4Inviting, ResFriendList4Inviting> cmd) {
        if (!WPFriendList4Inviting.PreCheck(cmd, Recv_GetFriend4Iniviting)) {
            return;
        }

        invitePopup.InsertIntoHead();
    }

    void OnClickChar(object param)
    {
    }

    /// <summary>
    /// Opens the store and advances the queue at once; the store does not hold the chain.
    /// </summary>
    void ShowCharStoreInQueue( ActionQueue queue ) {
        OnClickCharStore();
        queue.Next();
    }
    void ShowCharStore() {
        charStore.OnCharTab();
        MissionManager.Instance.RequestServerData(charStore.InsertIntoHead); 
    }
    void OnClickPetStore()
    {
        OpenPetStore();
    }

    /// <summary>
    /// Sends the current selection without a callback before opening the store on the pet tab.
    /// </summary>
    public void OpenPetStore()
    {
        SendCharSelection(null);

        charStore.InsertIntoHead();
        charStore.OnPetTab();
    }

    void OnClickCharStore()
    {
        charStore.InsertIntoHead();
        charStore.OnCharTab();
    }

    /// <summary>
    /// Does nothing while the panel is hidden.
    /// </summary>
    public void Refresh()
    {
        if (!IsVisible())
            return;

        toolbar.Refresh();

        RefreshRank();

        UiPanelManager.GetPanel<CurrencyPanel>().RefreshCurrencySlot(0);

        SetRemainTime();
    }

    /// <summary>
    /// Treats the remaining time as hours. Example: 50 gives 50/24 = 2 days and 50 - 48 = 2 hours,
    /// shown as "2D,2H LEFT".
    /// </summary>
    void SetRemainTime() {
        int remain = GameData.rankingResetRemainTime;
        int day = remain/24;
        int hour = remain -day*24;
        weeklyResetTimer.text = string.Format("{0}D,{1}H LEFT", day, hour);
    }


    /// <summary>
    /// When the ranking grid reaches its end position, queued patcher downloads and texture info
    /// are cleared.
    /// </summary>
    void OnRankingGridEndPosition() {
        PatchManager.GetInstance().patcher.ClearQueue();
        PatchManager.GetInstance().patcher.ClearTexInfoList();
    }

    void RefreshRank()
    {
        if(sel == null)
        {
            // 編成画面じゃなくRankingパネル
            sel = UserAccount.GetUserCharData();
        }

        userGrid.onEndPosition = OnRankingGridEndPosition;
        List<RankingData> rankingList = UserAccount.myRankingList;
        // The grid model is rebuilt from UserAccount.myRankingList on every refresh.
        userGrid.SetModel(new UIGridModel(rankingList, true), rankDraggablePanel, 50);

        UserCharData charData = UserAccount.GetUserCharData();
        if (charData != null)
        {
            charThumbnail.mainTexture = Resources.Load(charData.GetThumbnailPath()) as Texture;
            charLevel.text = "Lv." + charData.Level;
            charClass.spriteName = CHAR_GRADE_METHOD.GetSpriteName(charData.grade);
            charThumbnail.enabled = false;
            charThumbnail.enabled = true;
        }

        UserPetData petData = UserAccount.GetUserPetData();
        if (petData != null)
        {
            petThumbnail.mainTexture = Resources.Load(petData.GetThumbnailPath()) as Texture;
            petLevel.text = "Lv." + petData.Level;
            petClass.spriteName = CHAR_GRADE_METHOD.GetSpriteName(petData.grade);
            petThumbnail.enabled = false;
            petThumbnail.enabled = true;
        }
    }

    void OnPress(bool pressed)
    {
    }

    /// <summary>
    /// Disabling the panel or pausing the app pushes the current selection to the server without a
    /// callback.
    /// </summary>
    void OnDisable()
    {
        SendCharSelection(null);
    }

    void OnApplicationPause(bool pause)
    {
        if (pause)
            SendCharSelection(null);
    }

    void SendCharSelection(Callback func)
    {
        ItemSelectionRequest request = new ItemSelectionRequest(sel.itemId, UserAccount.SelectedGameCharID);
        request.Send(func);
    }

    /// <summary>
    /// The row is kept in a field for Res_SendSocialItem. If another send starts before the
    /// response arrives, the handler works on the later row.
    /// </summary>
    void SendEnergy(object data)
    {
        rankData = data as RankingData;
        WPSendSocialItem.Request( rankData.id, Res_SendSocialItem);
    }

    void Res_SendSocialItem(DaldaRo.AsyncHttpCommand<ReqSendSocialItem, ResSendSocialItem> cmd) {
        if (!WPSendSocialItem.PreCheck(cmd, Res_SendSocialItem)) {
            return;
        }

        // After success the row can no longer send. Items are replaced from the response, the
        // panel is refreshed, and the completion popup opens. Missions are saved, then a LINE
        // energy message goes to the friend's mid, and the panel is refreshed again when that
        // finishes.
        rankData.canHeart = false;
        UserAccount.SetItems(cmd.res.itemList);

        UiPanelManager.GetPanel<RankingPanel>().Refresh();
        sendCompletePopup.InsertIntoHead();

        MissionManager.Instance.Save(null);
        LineManager.Instance.SendEnergy( UserAccount.GetFriendMid(rankData.id), SendEnergyLineMessageCompleted );
    }

    void SendEnergyLineMessageCompleted( string str ) {
        UiPanelManager.GetPanel<RankingPanel>().Refresh();
        log.Debug( "Line Message Send Response: {0}", str);
    }
}
