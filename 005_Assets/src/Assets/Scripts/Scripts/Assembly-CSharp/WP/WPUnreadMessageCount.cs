/*
 * Sends the unread message count request. In PreCheck, it resends that request with the same
 * callback and Tag whenever the returned WebResult reports an error.
 */
using UnityEngine;
using DaldaRo;
using AnimationOrTween;

public class WPUnreadMessageCount : WPBase
{
    public static void Request(AsyncHttpCommand<ReqUnreadMessageCount, ResUnreadMessageCount>.CompleteHandler callback
        , Tag tag)
    {
        // A null tag is replaced by a new Tag, whose retry is 1.
        if (tag == null)
            tag = new Tag();

        WebPacketController controller = WebPacketController.Instance;
        var cmd = new AsyncHttpCommand<ReqUnreadMessageCount, ResUnreadMessageCount>() {
            req = new ReqUnreadMessageCount(), OnComplete = callback,
            }
            .MakeParam(API_MESSAGE_COUNT, SyncHttpCommand.REQUEST_DATA_TYPE.REQ_TYPE_STRING, SyncHttpCommand.RESPONSE_DATA_TYPE.RES_TYPE_STRING)
            .AES128(GetPacketKey());

        controller.Client.Excute(cmd, tag);
    }

    public static bool PreCheck(AsyncHttpCommand<ReqUnreadMessageCount, ResUnreadMessageCount> cmd
        , AsyncHttpCommand<ReqUnreadMessageCount, ResUnreadMessageCount>.CompleteHandler callback)
    {
        var result = ResultCheck(API_MESSAGE_COUNT, cmd, cmd.res);

        if (result == null)
            return false;

        // PreCheck itself does not read tag.retry. It returns false both after a resend and when
        // ResultCheck returned null, and true only for a non-error result.
        if (result.IsError())
        {
            Request(callback, cmd.Tag);
            return false;
        }

        return true;
    }
}
