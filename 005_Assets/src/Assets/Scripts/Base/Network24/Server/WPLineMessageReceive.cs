/*
 * Sets whether messages are received. Request sends only the lineMessageReceive flag and leaves
 * message null. PreCheck checks the reply with ResultCheck and resends the same flag under the
 * original tag on an error result.
 */
using DaldaRo;
using UnityEngine;

public class WPLineMessageReceive : WPBase
{
    static public void Request(bool receive, AsyncHttpCommand<ReqLineMessageReceive, ResLineMessageReceive>.CompleteHandler callback, Tag tag = null)
	{
        if (tag == null)
            tag = new Tag();

		WebPacketController controller = WebPacketController.Instance;
		AsyncHttpCommand<ReqLineMessageReceive, ResLineMessageReceive> command = new AsyncHttpCommand<ReqLineMessageReceive, ResLineMessageReceive>();
        command.req = new ReqLineMessageReceive { lineMessageReceive = receive };
		command.OnComplete = callback;
		command.MakeParam(API_LINE_MESSAGE_RECEIVE).AES128(GetPacketKey());
		
		controller.Client.Excute(command, tag);
	}

	static public bool PreCheck(AsyncHttpCommand<ReqLineMessageReceive, ResLineMessageReceive> cmd, AsyncHttpCommand<ReqLineMessageReceive, ResLineMessageReceive>.CompleteHandler callback)
	{
		WebResult result = ResultCheck(API_LINE_MESSAGE_RECEIVE, cmd, cmd.res);
		// A null result from ResultCheck ends here with false and no resend.
		if (result == null)
			return false;

	    if (result.IsError())
		{
            Request(cmd.req.lineMessageReceive, callback, cmd.Tag);
            return false;
		}
	    return true;
	}
}
