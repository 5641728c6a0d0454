/*
 * Sends a friend invite for a mid and a DeviceType. PreCheck validates the reply with ResultCheck;
 * on an error result it rebuilds the request from the stored req fields and sends it again under
 * the original tag.
 */
using DaldaRo;
using UnityEngine;

public class WPInviteFriend : WPBase
{
    /// <summary>
    /// tag defaults to null and is then replaced by a new Tag, so every send carries one.
    /// </summary>
    static public void Request(string mid, DeviceType devType, AsyncHttpCommand<ReqInviteFriend, ResInviteFriend>.CompleteHandler callback, Tag tag = null)
	{    
        if (tag == null)
            tag = new Tag();

		WebPacketController controller = WebPacketController.Instance;
		AsyncHttpCommand<ReqInviteFriend, ResInviteFriend> command = new AsyncHttpCommand<ReqInviteFriend, ResInviteFriend>();
        command.req = new ReqInviteFriend { friendMid = mid, deviceType = devType};
		command.OnComplete = callback;
		command.MakeParam(API_INVITE_FRIEND).AES128(GetPacketKey());
		
		controller.Client.Excute(command, tag);
	}

	static public bool PreCheck(AsyncHttpCommand<ReqInviteFriend, ResInviteFriend> cmd, AsyncHttpCommand<ReqInviteFriend, ResInviteFriend>.CompleteHandler callback)
	{
		WebResult result = ResultCheck(API_INVITE_FRIEND, cmd, cmd.res);
		if (result == null)
			return false;

        if (result.IsError())
		{
            Request(cmd.req.friendMid, cmd.req.deviceType, callback, cmd.Tag);
            return false;
		}
        return true;
	}
}
