/*
 * Fetches the mission list. Request sends an empty ReqMissionList, whose construction records the
 * IP address, through AES128 for API_MISSION_LIST under a Tag. PreCheck checks the reply and
 * resends on an error result.
 */
using DaldaRo;
using UnityEngine;

public class WPMissionList : WPBase
{
	/// <summary>
	/// tag has no default value; passing null gets a new Tag.
	/// </summary>
	static public void Request(AsyncHttpCommand<ReqMissionList, ResMissionList>.CompleteHandler callback, Tag tag)
	{    
        if (tag == null)
            tag = new Tag();

		WebPacketController controller = WebPacketController.Instance;
		AsyncHttpCommand<ReqMissionList, ResMissionList> command = new AsyncHttpCommand<ReqMissionList, ResMissionList>();
		command.req = new ReqMissionList();
		command.OnComplete = callback;
        command.MakeParam(API_MISSION_LIST).AES128(GetPacketKey());
		
		controller.Client.Excute(command, tag);
	}

	static public bool PreCheck(AsyncHttpCommand<ReqMissionList, ResMissionList> cmd, AsyncHttpCommand<ReqMissionList, ResMissionList>.CompleteHandler callback)
	{
		WebResult result = ResultCheck(API_MISSION_LIST, cmd, cmd.res);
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
