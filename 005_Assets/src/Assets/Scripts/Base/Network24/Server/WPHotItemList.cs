/*
 * Fetches the hot-item list. Request wraps an empty ReqHotItemList in an AsyncHttpCommand, builds
 * its parameters for API_HOT_ITEM_LIST and runs them through AES128 with GetPacketKey(), then
 * executes it on WebPacketController's client under a Tag. PreCheck inspects the reply with
 * ResultCheck.
 */
using DaldaRo;
using UnityEngine;

public class WPHotItemList : WPBase
{
    static public void Request(AsyncHttpCommand<ReqHotItemList, ResHotItemList>.CompleteHandler callback, Tag tag)
    {
        if (tag == null)
            tag = new Tag();

        WebPacketController controller = WebPacketController.Instance;
        AsyncHttpCommand<ReqHotItemList, ResHotItemList> command = new AsyncHttpCommand<ReqHotItemList, ResHotItemList>();
        command.req = new ReqHotItemList();
        command.OnComplete = callback;
        command.MakeParam(API_HOT_ITEM_LIST).AES128(GetPacketKey());

        controller.Client.Excute(command, tag);
    }

    static public bool PreCheck(AsyncHttpCommand<ReqHotItemList, ResHotItemList> cmd, AsyncHttpCommand<ReqHotItemList, ResHotItemList>.CompleteHandler callback)
    {
        WebResult result = ResultCheck(API_HOT_ITEM_LIST, cmd, cmd.res);
        if (result == null)
            return false;

        // An error result sends the request again with the same callback and the original tag and
        // returns false; a null result returns false without resending.
        if(result.IsError())
        {
            Request(callback, cmd.Tag);
            return false;
        }
        return true;
    }
}
