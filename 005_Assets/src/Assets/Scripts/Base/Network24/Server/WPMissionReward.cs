/*
 * Claims the reward for one quest id. Request sends a ReqMissionReward through AES128 to
 * API_MISSION_REWARD under a Tag. PreCheck validates the reply with ResultCheck and, on an error
 * result, resends for the same questId and returns false.
 */
using DaldaRo;
using UnityEngine;

public class WPMissionReward : WPBase
{
    static public void Request(int id, AsyncHttpCommand<ReqMissionReward, ResMissionReward>.CompleteHandler callback, Tag tag = null)
	{    
        if (tag == null)
            tag = new Tag();

		WebPacketController controller = WebPacketController.Instance;
		AsyncHttpCommand<ReqMissionReward, ResMissionReward> command = new AsyncHttpCommand<ReqMissionReward, ResMissionReward>();
        command.req = new ReqMissionReward { questId = id };
		command.OnComplete = callback;
        command.MakeParam(API_MISSION_REWARD).AES128(GetPacketKey());

        controller.Client.Excute(command, tag);
	}

	static public bool PreCheck(AsyncHttpCommand<ReqMissionReward, ResMissionReward> cmd, AsyncHttpCommand<ReqMissionReward, ResMissionReward>.CompleteHandler callback)
	{
		WebResult result = ResultCheck(API_MISSION_REWARD, cmd, cmd.res);
		// A null result returns false and sends nothing.
		if (result == null)
			return false;

        if (result.IsError())
		{
            Request(cmd.req.questId, callback, cmd.Tag);
            return false;
		}
        return true;
	}
}
