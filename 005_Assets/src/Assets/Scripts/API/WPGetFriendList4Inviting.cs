/// <summary>
/// Fetches friends who can be invited and stores them in UserAccount. Request sends an empty
/// ReqFriendList4Inviting through API_FRIEND_LIST_4_INVITE. PreCheck rejects null or error results.
/// On success it replaces UserAccount's invite list and counts before returning true.
/// </summary>
public class WPFriendList4Inviting : WPBase
{
	public static void Request(DaldaRo.AsyncHttpCommand<ReqFriendList4Inviting, ResFriendList4Inviting>.CompleteHandler callback, Tag tag = null)
	{
		if (tag == null) {
			tag = new Tag();
		}
		WebPacketController controller = WebPacketController.Instance;
		DaldaRo.AsyncHttpCommand<ReqFriendList4Inviting, ResFriendList4Inviting> cmd = new DaldaRo.AsyncHttpCommand<ReqFriendList4Inviting, ResFriendList4Inviting> {
			req		= new ReqFriendList4Inviting { }
		,	OnComplete		= callback
		}.MakeParam(API_FRIEND_LIST_4_INVITE,
				   DaldaRo.SyncHttpCommand.REQUEST_DATA_TYPE.REQ_TYPE_STRING,
				   DaldaRo.SyncHttpCommand.RESPONSE_DATA_TYPE.RES_TYPE_STRING)
		.AES128(GetPacketKey());

		controller.Client.Excute(cmd, tag);
	}

	public static bool PreCheck(DaldaRo.AsyncHttpCommand<ReqFriendList4Inviting, ResFriendList4Inviting> cmd, DaldaRo.AsyncHttpCommand<ReqFriendList4Inviting, ResFriendList4Inviting>.CompleteHandler callback)
	{
		WebResult result = ResultCheck(API_FRIEND_LIST_4_INVITE, cmd, cmd.res);
		if (result == null)
		{
			return false;
		}

		if (result.IsError())
		{
			Request(callback, cmd.Tag);
			return false;
		}

		// Cleared first so the stored list holds only this reply's friends; each entry is wrapped
		// as LineFriendInfo with false as its second argument.
		UserAccount.friends4Inviting.Clear ();
		foreach (LineFriend friend in cmd.res.friendList) {
			UserAccount.friends4Inviting.Add(new LineFriendInfo(friend, false));
		}
		// The counts are copied only after the success checks, so a failed reply leaves the
		// earlier values in place.
		UserAccount.todayInviteCount = cmd.res.todayInviteCount;
		UserAccount.totalInviteCount = cmd.res.totalInviteCount;
		
		return true;
	}
}
