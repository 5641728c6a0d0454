/*
 * Sends a cooltime request for the energy item. Request always builds the body with
 * ITEM_ID.ENERGY, runs the API_INCREASE_COOLTIME_ITEM parameters through AES128 and executes the
 * command under a Tag. PreCheck checks the reply with ResultCheck.
 */
using DaldaRo;
using UnityEngine;

public class WPIncreaseCooltimeItem : WPBase
{
    static public void Request(AsyncHttpCommand<ReqIncreaseCooltimeItem, ResIncreaseCooltimeItem>.CompleteHandler callback, Tag tag = null)
	{    
        if (tag == null)
            tag = new Tag();

		WebPacketController controller = WebPacketController.Instance;
		AsyncHttpCommand<ReqIncreaseCooltimeItem, ResIncreaseCooltimeItem> command = new AsyncHttpCommand<ReqIncreaseCooltimeItem, ResIncreaseCooltimeItem>();
        command.req = new ReqIncreaseCooltimeItem{itemId = (int)ITEM_ID.ENERGY};
		command.OnComplete = callback;
		command.MakeParam(API_INCREASE_COOLTIME_ITEM).AES128(GetPacketKey());
		
		controller.Client.Excute(command, tag);
	}

	static public bool PreCheck(AsyncHttpCommand<ReqIncreaseCooltimeItem, ResIncreaseCooltimeItem> cmd, AsyncHttpCommand<ReqIncreaseCooltimeItem, ResIncreaseCooltimeItem>.CompleteHandler callback)
	{
		WebResult result = ResultCheck(API_INCREASE_COOLTIME_ITEM, cmd, cmd.res);
		if (result == null)
			return false;

        // Unlike the other PreCheck methods here, an error result is not resent; it only returns
        // false, and the callback argument goes unused.
        if (result.IsError())
		{
            return false;
		}

		return true;
	}
}
