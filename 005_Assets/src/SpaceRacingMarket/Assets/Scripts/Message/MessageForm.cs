/*
 * Fetches the user's message list into UserAccount.messageList, then invokes a completion
 * callback.
 */
using System;

public class MessageListRequest {
    Action onSuccess;
    public MessageListRequest() {
    }
    public void Send(Action endFunc) {
        this.onSuccess = endFunc;
        // In offline mode the callback runs at once and the existing list is left as it is.
        if (BootStrapBehaviour.isOffLineMode) {
            SendSuccess();
            return;
        }

        WPMessageList.Request(Res_MessageList);
    }

    void Res_MessageList(DaldaRo.AsyncHttpCommand<ReqMessageList, ResMessageList> cmd) {
        // When PreCheck fails, the list is untouched and the callback is not invoked from here.
        if (!WPMessageList.PreCheck(cmd, Res_MessageList)) return;

        UserAccount.messageList.Clear();
        foreach (var v in cmd.res.messageList) {
            UserAccount.messageList.Add(new MessageInfo(v, false));
        }
        SendSuccess();
    }

    void SendSuccess() {
        if (this.onSuccess != null) onSuccess();
    }
}
