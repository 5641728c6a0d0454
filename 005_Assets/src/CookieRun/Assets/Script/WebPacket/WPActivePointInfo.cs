/*
 * Refreshes the player's active points, then runs the given callback. Offline, the callback runs
 * at once. Online, the handler stops early when PreCheck fails, so the callback runs only after
 * today's points and the total (stored as the ACTIVE_POINT item count) are saved.
 */
using UnityEngine;
using DaldaRo;

public class ActivePointInfoRequest
{
	Callback onSuccess;

	public void Send(Callback endFunc)
	{
		onSuccess = endFunc;

		if (BootStrapBehaviour.isOffLineMode)
		{
			SendSuccess();
		}
		else
		{
			WPActivePointInfo.Request(Res_ActivePointInfo, null);
		}
	}
	
	void Res_ActivePointInfo(AsyncHttpCommand<ReqActivePointInfo, ResActivePointInfo> cmd)
	{
		if (!WPActivePointInfo.PreCheck(cmd, Res_ActivePointInfo))
			return;

		UserAccount.TodayActivePoint = cmd.res.todayPoint;
		UserAccount.SetItemCount(ITEM_ID.ACTIVE_POINT, cmd.res.totalPoint);
		
		SendSuccess();
	}

	void SendSuccess()
	{
		if (onSuccess != null)
		{
			onSuccess();
		}
	}
}
