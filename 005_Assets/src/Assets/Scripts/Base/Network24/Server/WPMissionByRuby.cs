/*
 * Sends a mission request paid with a product id. The short Request takes the id from a Mission,
 * uses a point of 1 and no tag, and forwards to the full overload. That overload builds a
 * ReqMissionByRuby and sends it through AES128 to API_MISSION_WITH_RUBY. PreCheck resends on an
 * error result.
 */
using DaldaRo;
using UnityEngine;

public class WPMissionByRuby : WPBase
{
	static public void Request(string productId, Mission mission, AsyncHttpCommand<ReqMissionByRuby, ResMissionByRuby>.CompleteHandler callback)
	{
		Request(productId, mission.GetId(), 1, callback, null);
	}

	static public void Request(string productId, int missionId, int missionPoint, AsyncHttpCommand<ReqMissionByRuby, ResMissionByRuby>.CompleteHandler callback, Tag tag)
	{    
        if (tag == null)
            tag = new Tag();

		WebPacketController controller = WebPacketController.Instance;
		AsyncHttpCommand<ReqMissionByRuby, ResMissionByRuby> command = new AsyncHttpCommand<ReqMissionByRuby, ResMissionByRuby>();
        command.req = new ReqMissionByRuby { productNo = productId, questId = missionId, point = missionPoint};
		command.OnComplete = callback;
		command.MakeParam(API_MISSION_WITH_RUBY).AES128(GetPacketKey());
		
		controller.Client.Excute(command, tag);
	}

	static public bool PreCheck(AsyncHttpCommand<ReqMissionByRuby, ResMissionByRuby> cmd, AsyncHttpCommand<ReqMissionByRuby, ResMissionByRuby>.CompleteHandler callback)
	{
		WebResult result = ResultCheck(API_MISSION_WITH_RUBY, cmd, cmd.res);
		if (result == null)
			return false;

        if (result.IsError())
		{
            // The resend copies productNo, questId and point into a new body, so svcinf gets a new
            // GUID and remoteip and location are read again.
            Request(cmd.req.productNo, cmd.req.questId, cmd.req.point, callback, cmd.Tag);
            return false;
		}
        return true;
	}
}
