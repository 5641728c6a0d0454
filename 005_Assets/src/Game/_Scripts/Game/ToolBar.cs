/*
 * Updates the toolbar badges and opens its popups. Refresh recounts completed missions and unread
 * messages and redraws the gift-point display. When online it then asks the server for the unread
 * count, and that response fetches active-point info before redrawing the gift display. The
 * message button fetches the count again and loads the message list before opening the message box
 * only when the cached list size differs. The gift button sends guests to the login popup and
 * otherwise opens the gift box after active points are fetched.
 */
using UnityEngine;

public class ToolBar : MonoBehaviour {
    public GameObjectSwitch onOffSwitch;
    public iTweenPath onOffAnim;

    public MissionPopup missionPopup;
    public GameObject missionNewTag;
    public UILabel missionNewCount;
    public Animation missionAnim;

    public GameObject messageNewTag;
    public UILabel messageNewCount;

    public GameObject giftPointTag;
    public UILabel giftPoint;
    public GameObject giftCountTag;
    public UILabel giftCount;

    public GiftBoxPopup giftBoxPopup;

    public GuestLoginPopup guestLoginPopup;

    public void Refresh()
    {
        var missionCompleteList = MissionManager.Instance.Evaluate();
        missionNewTag.SetActive(missionCompleteList.Count > 0);
        // The mission animation is replayed on every refresh, whether or not there are new
        // completions.
        missionAnim.PlayEx();
        missionNewCount.text = missionCompleteList.Count.ToString();

        messageNewTag.SetActive(MessageBox.messageCount > 0);
        messageNewCount.currency = MessageBox.messageCount;

        RefreshActionPoint();

        // In offline mode the badges use only the local counts.
        if (BootStrapBehaviour.isOffLineMode) {
            // 何もしない
            return;
        }
            WPUnreadMessageCount.Request( Res_UnreadMessageCount);
    }

    void Res_UnreadMessageCount(DaldaRo.AsyncHttpCommand<ReqUnreadMessageCount, ResUnreadMessageCount> cmd) {
        if (!WPUnreadMessageCount.PreCheck(cmd, Res_UnreadMessageCount)) {
            return;
        }

        MessageBox.messageCount = cmd.res.unReadMessageCount;
        ActivePointInfoRequest request = new ActivePointInfoRequest();
        request.Send( new Callback( RefreshActionPoint ) );
        // The message badge updates right away; the gift display waits for the
        // ActivePointInfoRequest callback.
        RefreshMessageTag();
    }

    /// <summary>
    /// Returns early when either tag is unassigned.
    /// </summary>
    void RefreshActionPoint()
    {
        if (giftCountTag == null || giftPointTag == null)
            return;

        // When enough points have built up, the display shows how many gifts they cover, or else
        // progress toward one. Example with a threshold of 10: 25 points shows a count of 2, and 7
        // points shows "7/10".
        if (UserAccount.ActivePoint >= GameData.GIFT_POINT)
        {
            giftCountTag.SetActive(true);
            giftCount.currency = UserAccount.ActivePoint / GameData.GIFT_POINT;
            giftPointTag.SetActive(false);
        }
        else
        {
            giftPointTag.SetActive(true);
            giftPoint.text = string.Format("{0}/{1}", UserAccount.ActivePoint, GameData.GIFT_POINT);
            giftCountTag.SetActive(false);
        }
    }

    /// <summary>
    /// Flips the switch and plays the path forward when turning on and reversed when turning off.
    /// </summary>
    void OnClickToggle()
    {
        bool isOn = !onOffSwitch.IsOn();
        onOffSwitch.Set(isOn);
        onOffAnim.reverse = !isOn;
        onOffAnim.Begin();
    }

    void OnClickMessage()
    {
        // メッセージの件数が増えてるかどうかの確認を行うために、取得するのが、Defaultの状態より、その件数の確認は重さを感じないと思うので、
        // その取得を行いたいと考えています。
        WPUnreadMessageCount.Request( Res_UnreadMessageCount2);
    }

    void Res_UnreadMessageCount2(DaldaRo.AsyncHttpCommand<ReqUnreadMessageCount, ResUnreadMessageCount> cmd) {
        if (!WPUnreadMessageCount.PreCheck(cmd, Res_UnreadMessageCount)) {
            return;
        }

        MessageBox.messageCount = cmd.res.unReadMessageCount;
        RefreshMessageTag();

        // Reloads the message list only when its size differs from the server's unread count;
        // otherwise the box opens with the cached list.
        if (UserAccount.messageList.Count != cmd.res.unReadMessageCount)
        {
            MessageListRequest req = new MessageListRequest();
            req.Send(UiPanelManager.GetPanel<MessageBox>().InsertIntoHead);
        }
        else
        {
            UiPanelManager.GetPanel<MessageBox>().InsertIntoHead();            
        }
    }

    void RefreshMessageTag()
    {
        if (messageNewTag == null)
        {
            return;
        }

        messageNewTag.SetActive(MessageBox.messageCount > 0);
        messageNewCount.currency = MessageBox.messageCount;
    }

    void OnClickGift()
    {
        if (LineManager.Instance.IsGuestLogin) {
            guestLoginPopup.EnqueuePanel();
        } else {
            ActivePointInfoRequest request = new ActivePointInfoRequest();
            request.Send(giftBoxPopup.InsertIntoHead);
        }
    }

    void OnClickMission()
    {
        MissionManager.Instance.RequestServerData(missionPopup.InsertIntoHead);
    }
}
