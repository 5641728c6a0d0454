/*
 * Mailbox popup over UserAccount.messageList. Accepting a social item send or represent message
 * opens acceptPopup, and any other type goes straight to OnClickYes. Each successful server reply
 * marks the message received, applies the returned items, lowers the static messageCount and
 * rebuilds the list. The message being handled is held in info between the click and the reply.
 */
using UnityEngine;

public class MessageBox : PopupBehaviour 
{
    public UIGridLayout grid;
    public MessageBoxAcceptPopup acceptPopup;
    public MessageBoxAcceptAllPopup acceptAllPopup;
    public GameObject empty;
	
    private MessageInfo info;

    public static int messageCount = 0;

    protected override void OnShowBegin()
    {
        base.OnShowBegin();

        Refresh();

        grid.GetComponent<UIDraggablePanel>().ResetPosition();
    }

    protected override void OnHideEnd()
    {
        base.OnHideEnd();

        // The ranking panel is refreshed each time the mailbox finishes hiding.
        UiPanelManager.GetPanel<RankingPanel>().Refresh();
    }

    public void Refresh()
    {
        // An empty list shows the placeholder and hides the grid, and the grid model is rebuilt
        // only when there are messages.
        empty.SetActive(UserAccount.messageList.Count == 0);
        grid.gameObject.SetActive(UserAccount.messageList.Count > 0);
        if (UserAccount.messageList.Count > 0)
        {
            grid.SetModel(new UIGridModel(UserAccount.messageList, true, 1));
        }

        UiPanelManager.GetPanel<CurrencyPanel>().Refresh();
    }

    void OnClickAccept(object param)
    {
        info = param as MessageInfo;

        if (info.message.messageType == LineMessageType.SOCIAL_ITEM_SEND ||
           info.message.messageType == LineMessageType.SOCIAL_ITEM_REPRESENT)
        {
            acceptPopup.Set(info.message);
        }
        else
        {
            OnClickYes();
        }
    }

    void OnClickYes()
    {
        if (info.message.messageType == LineMessageType.SOCIAL_ITEM_SEND || 
           info.message.messageType == LineMessageType.SOCIAL_ITEM_REPRESENT)
        {
            WPReceiveSocialItem.Request(info.message.senderId, info.message.messageId, true, Res_ReceiveSocialItem);
        }
        else
        {
            WPReceiveItemMessage.Request(info.message.messageId, Res_ReceiveItemMessage);
        }
    }

    void OnClickNo()
    {
        if (info.message.messageType == LineMessageType.SOCIAL_ITEM_SEND || 
           info.message.messageType == LineMessageType.SOCIAL_ITEM_REPRESENT)
        {
            // Declining a social item still calls the server, with the accept flag false.
            WPReceiveSocialItem.Request(info.message.senderId, info.message.messageId, false, Res_ReceiveSocialItem);
        }
        else
        {
            // Non-social messages are claimed the same way whether yes or no was chosen.
            WPReceiveItemMessage.Request(info.message.messageId, Res_ReceiveItemMessage);
        }
    }

    void Res_ReceiveSocialItem(DaldaRo.AsyncHttpCommand<ReqReceiveSocialItem, ResReceiveSocialItem> cmd)
    {
        if (WPReceiveSocialItem.PreCheck(cmd, Res_ReceiveSocialItem) == false)
        {
            return;
        }

        // received is set on the shared MessageInfo, so the rebuilt cell hides its button.
        info.received = true;
        UserAccount.SetItems(cmd.res.itemList);

        messageCount--;
        info = null;

        Refresh();
    }

    void Res_ReceiveItemMessage(DaldaRo.AsyncHttpCommand<ReqReceiveItemMessage, ResReceiveItemMessage> cmd)
    {
        if (WPReceiveItemMessage.PreCheck(cmd, Res_ReceiveItemMessage) == false)
        {
            return;
        }

        info.received = true;
        UserAccount.SetItems(cmd.res.itemList);

        messageCount--;
        info = null;

        Refresh();
    }

    void OnClickAcceptAll()
    {
        acceptAllPopup.InsertIntoHead();
    }
}
