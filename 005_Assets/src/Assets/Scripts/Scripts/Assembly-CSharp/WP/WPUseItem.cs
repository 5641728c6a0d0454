/*
 * Asks the server to use one item: ReqUseItem carries the item id as an int, and ResUseItem adds
 * no fields beyond ResBase. On an error result, PreCheck resends the same item with the same
 * callback and Tag and returns false.
 */
using UnityEngine;
using DaldaRo;
using AnimationOrTween;

public class ReqUseItem : ReqBase
{
    public int itemId;
}

public class ResUseItem : ResBase
{
}

public class WPUseItem : WPBase
{
    /// <summary>
    /// The ITEM_ID is cast to its underlying int for the request body. PreCheck casts it back, so a
    /// resent request carries the same id.
    /// </summary>
    public static void Request(ITEM_ID item, AsyncHttpCommand<ReqUseItem, ResUseItem>.CompleteHandler callback
        , Tag tag)
    {
        if (tag == null)
            tag = new Tag();

        WebPacketController controller = WebPacketController.Instance;
        var cmd = new AsyncHttpCommand<ReqUseItem, ResUseItem>() {
            req = new ReqUseItem() { itemId = (int)item }, OnComplete = callback,
            }
            .MakeParam(API_USE_ITEM, SyncHttpCommand.REQUEST_DATA_TYPE.REQ_TYPE_STRING, SyncHttpCommand.RESPONSE_DATA_TYPE.RES_TYPE_STRING)
            .AES128(GetPacketKey());

        controller.Client.Excute(cmd, tag);
    }

    public static bool PreCheck(AsyncHttpCommand<ReqUseItem, ResUseItem> cmd
        , AsyncHttpCommand<ReqUseItem, ResUseItem>.CompleteHandler callback)
    {
        var result = ResultCheck(API_USE_ITEM, cmd, cmd.res);

        if (result == null)
            return false;

        if (result.IsError())
        {
            Request((ITEM_ID)cmd.req.itemId, callback, cmd.Tag);
            return false;
        }

        return true;
    }
}
