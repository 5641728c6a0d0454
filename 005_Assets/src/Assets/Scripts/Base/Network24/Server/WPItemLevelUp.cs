/*
 * Levels up an item. The convenience Request derives the product id for the target level from
 * ItemInfo and forwards to the overload, which wraps a ready ReqItemLevelUp in a command run
 * through AES128 and executes it. PreCheck resends on an error result.
 */
using DaldaRo;
using UnityEngine;

public class WPItemLevelUp : WPBase
{
    static public void Request(ItemInfo item, int nextLevel, AsyncHttpCommand<ReqItemLevelUp, ResItemLevelUp>.CompleteHandler callback, Tag tag = null)
    {
        // For nextLevel 3, the body holds item.itemId as an int and the string returned by
        // item.GetProductId(3).
        ReqItemLevelUp req = new ReqItemLevelUp(item.itemId, item.GetProductId(nextLevel));
        Request(req, callback, tag);
    }

    static public void Request(ReqItemLevelUp request, AsyncHttpCommand<ReqItemLevelUp, ResItemLevelUp>.CompleteHandler callback, Tag tag)
	{    
        if (tag == null)
            tag = new Tag();

		WebPacketController controller = WebPacketController.Instance;
		AsyncHttpCommand<ReqItemLevelUp, ResItemLevelUp> command = new AsyncHttpCommand<ReqItemLevelUp, ResItemLevelUp>();
        command.req = request;
		command.OnComplete = callback;
		command.MakeParam(API_ITEM_LEVEL_UP).AES128(GetPacketKey());

		controller.Client.Excute(command, tag);
	}

	static public bool PreCheck(AsyncHttpCommand<ReqItemLevelUp, ResItemLevelUp> cmd, AsyncHttpCommand<ReqItemLevelUp, ResItemLevelUp>.CompleteHandler callback)
	{
		WebResult result = ResultCheck(API_ITEM_LEVEL_UP, cmd, cmd.res);
		if (result == null)
			return false;

        if (result.IsError())
		{
            // The resend reuses the same ReqItemLevelUp object, so itemId and productId are
            // unchanged.
            Request(cmd.req, callback, cmd.Tag);
            return false;
		}
        return true;
	}
}
