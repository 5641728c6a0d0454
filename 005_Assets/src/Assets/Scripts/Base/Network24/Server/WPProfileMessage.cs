/*
 * Sets the profile message. Request builds a ReqProfileMessage that holds only the text, runs it
 * through AES128 for API_PROFILE_SET_MESSAGE and executes it. PreCheck resends the same text on an
 * error result.
 */
using DaldaRo;
using UnityEngine;

public class WPProfileMessage : WPBase
{
	static public void Request(string msg, AsyncHttpCommand<ReqProfileMessage, ResProfileMessage>.CompleteHandler callback, Tag tag = null)
	{    
        if (tag == null)
            tag = new Tag();

		WebPacketController controller = WebPacketController.Instance;
		AsyncHttpCommand<ReqProfileMessage, ResProfileMessage> command = new AsyncHttpCommand<ReqProfileMessage, ResProfileMessage>();
		// jackpotExposureFlag and lineMessageReceive are left unset, so they go out as false on
		// this call and on every resend.
		command.req = new ReqProfileMessage { message = msg };
		command.OnComplete = callback;
		command.MakeParam(API_PROFILE_SET_MESSAGE).AES128(GetPacketKey());
		
		controller.Client.Excute(command, tag);
	}

	static public bool PreCheck(AsyncHttpCommand<ReqProfileMessage, ResProfileMessage> cmd, AsyncHttpCommand<ReqProfileMessage, ResProfileMessage>.CompleteHandler callback)
	{
		WebResult result = ResultCheck(API_PROFILE_SET_MESSAGE, cmd, cmd.res);
		if (result == null)
			return false;

        if (result.IsError())
		{
            Request(cmd.req.message, callback, cmd.Tag);
            return false;
		}

        return true;
	}
}
