/*
 * Fetches the message list with an empty request. Request builds the command, runs it through
 * AES128 for API_MESSAGE_LIST and executes it under a Tag. PreCheck returns true only when
 * ResultCheck gives a non-null result that is not an error.
 */
using DaldaRo;
using UnityEngine;

public class WPMessageList : WPBase
{
    static public void Request(AsyncHttpCommand<ReqMessageList, ResMessageList>.CompleteHandler callback, Tag tag = null)
	{
		if (tag == null)
			tag = new Tag();

		WebPacketController controller = WebPacketController.Instance;
		AsyncHttpCommand<ReqMessageList, ResMessageList> command = new AsyncHttpCommand<ReqMessageList, ResMessageList>();
		command.req = new ReqMessageList();
		command.OnComplete = callback;
		command.MakeParam(API_MESSAGE_LIST).AES128(GetPacketKey());
		
		controller.Client.Excute(command, tag);
	}

	static public bool PreCheck(AsyncHttpCommand<ReqMessageList, ResMessageList> cmd, AsyncHttpCommand<ReqMessageList, ResMessageList>.CompleteHandler callback)
	{
		WebResult result = ResultCheck(API_MESSAGE_LIST, cmd, cmd.res);
		if (result == null)
			return false;

		if (result.IsError())
		{
			// An error result triggers a new send with the same callback and tag.
			Request(callback, cmd.Tag);
			return false;
		}
		return true;
	}
}
