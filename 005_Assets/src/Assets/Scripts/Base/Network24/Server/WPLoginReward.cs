using DaldaRo;
using UnityEngine;

public class WPLoginReward : WPBase
{
	static public void Request(AsyncHttpCommand<ReqLoginReward, ResLoginReward>.CompleteHandler callback, Tag tag = null)
	{    
        if (tag == null)
            tag = new Tag();

		WebPacketController controller = WebPacketController.Instance;
		AsyncHttpCommand<ReqLoginReward, ResLoginReward> command = new AsyncHttpCommand<ReqLoginReward, ResLoginReward>();
		// The request carries only the address read during construction; each retry constructs it
		// again.
		command.req = new ReqLoginReward();
		command.OnComplete = callback;
        command.MakeParam(API_LOGIN_REWARD).AES128(GetPacketKey());
		
		controller.Client.Excute(command, tag);
	}

	static public bool PreCheck(AsyncHttpCommand<ReqLoginReward, ResLoginReward> cmd, AsyncHttpCommand<ReqLoginReward, ResLoginReward>.CompleteHandler callback)
	{
		WebResult result = ResultCheck(API_CONFIRM, cmd, cmd.res);
		if (result == null)
			return false;

		// Errors resend with the original tag; only an error-free result returns true.
		if (result.IsError())
		{
			Request(callback, cmd.Tag);
			return false;
		}
		return true;
	}
}
