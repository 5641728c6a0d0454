/*
 * Sends quest progress as a list of QuestInfo id and point pairs. Request wraps the list in a
 * ReqMissionPerform, runs it through AES128 for API_MISSION_PERFORM and executes it under a Tag.
 * PreCheck resends on an error result.
 */
using System.Collections.Generic;
using DaldaRo;
using UnityEngine;

public class WPMissionPerform : WPBase
{
	static public void Request(List<QuestInfo> list, AsyncHttpCommand<ReqMissionPerform, ResMissionPerform>.CompleteHandler callback, Tag tag = null)
	{    
        if (tag == null)
            tag = new Tag();

		WebPacketController controller = WebPacketController.Instance;
		AsyncHttpCommand<ReqMissionPerform, ResMissionPerform> command = new AsyncHttpCommand<ReqMissionPerform, ResMissionPerform>();
        // The caller's list is stored by reference, not copied, so later changes to it alter the
        // list that a resend in PreCheck uses.
        command.req = new ReqMissionPerform { questPerformList = list };
		command.OnComplete = callback;
        command.MakeParam(API_MISSION_PERFORM).AES128(GetPacketKey());
		controller.Client.Excute(command, tag);
	}

	static public bool PreCheck(AsyncHttpCommand<ReqMissionPerform, ResMissionPerform> cmd, AsyncHttpCommand<ReqMissionPerform, ResMissionPerform>.CompleteHandler callback)
	{
		WebResult result = ResultCheck(API_MISSION_PERFORM, cmd, cmd.res);
		if (result == null)
			return false;

        if (result.IsError())
		{
            Request(cmd.req.questPerformList, callback, cmd.Tag);
            return false;
		}
        return true;
	}
}
