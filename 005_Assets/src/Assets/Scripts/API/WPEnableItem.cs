using System.Collections.Generic;

/// <summary>
/// Asks the server to enable the items recorded in UserAccount.usedItemList. PreCheck returns true
/// only for a non-null, non-error result and re-sends on error.
/// </summary>
public class WPEnableItem : WPBase
{
	public static void Request(DaldaRo.AsyncHttpCommand<ReqEnableItem, ResEnableItem>.CompleteHandler callback, Tag tag)
	{
		if (tag == null) {
			tag = new Tag();
		}

		// Built fresh on every call from the current used items, so an empty dictionary sends an
		// empty list and a retry picks up any change made since the failed attempt.
		List<UserItemReq> items = new List<UserItemReq>();
		foreach (ItemShortData usedItem in UserAccount.usedItemList.Values)
		{
			// The stored itemId is cast to ITEM_ID to build each request entry.
			items.Add(new UserItemReq((ITEM_ID)usedItem.itemId));
		}

		WebPacketController controller = WebPacketController.Instance;
		DaldaRo.AsyncHttpCommand<ReqEnableItem, ResEnableItem> cmd = new DaldaRo.AsyncHttpCommand<ReqEnableItem, ResEnableItem> {
			req			= new ReqEnableItem { enableItemList	= items }
		,	OnComplete		= callback
		}.MakeParam(API_ENABLE_ITEM,
				   DaldaRo.SyncHttpCommand.REQUEST_DATA_TYPE.REQ_TYPE_STRING,
				   DaldaRo.SyncHttpCommand.RESPONSE_DATA_TYPE.RES_TYPE_STRING)
		.AES128(GetPacketKey());

		controller.Client.Excute(cmd, tag);
	}

	public static bool PreCheck(DaldaRo.AsyncHttpCommand<ReqEnableItem, ResEnableItem> cmd, DaldaRo.AsyncHttpCommand<ReqEnableItem, ResEnableItem>.CompleteHandler callback)
	{
		WebResult result = ResultCheck(API_ENABLE_ITEM, cmd, cmd.res);
		if (result == null)
		{
			return false;
		}

		if (result.IsError())
		{
			Request(callback, cmd.Tag);
			return false;
		}

		return true;
	}
}
