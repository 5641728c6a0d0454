/*
 * Calls the init-user endpoint with an empty body, using the same build, AES128 and execute steps
 * as the other WP classes. PreCheck resends the request when the reply is an error result.
 */
using DaldaRo;
using UnityEngine;

public class WPInitUser : WPBase
{
    static public void Request(AsyncHttpCommand<ReqInitUser, ResInitUser>.CompleteHandler callback, Tag tag = null)
	{
		if (tag == null)
			tag = new Tag();

		WebPacketController controller = WebPacketController.Instance;
		AsyncHttpCommand<ReqInitUser, ResInitUser> command = new AsyncHttpCommand<ReqInitUser, ResInitUser>();
		command.req = new ReqInitUser();
		command.OnComplete = callback;
        // The path is a literal here rather than a constant, and PreCheck passes the same string
        // to ResultCheck, so keep both in step.
        command.MakeParam("/admin/initUser").AES128(GetPacketKey());
		
		controller.Client.Excute(command, tag);
	}

    static public bool PreCheck(AsyncHttpCommand<ReqInitUser, ResInitUser> cmd, AsyncHttpCommand<ReqInitUser, ResInitUser>.CompleteHandler callback)
	{
        WebResult result = ResultCheck("/admin/initUser", cmd, cmd.res);
		if (result == null)
			return false;

		if (result.IsError())
		{
			Request(callback, cmd.Tag);
			return false;
		}
		return true;
	}
}
