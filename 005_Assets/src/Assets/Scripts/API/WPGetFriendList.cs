/// <summary>
/// Fetches the friend list through API_GET_FRIEND_LIST with an empty body. PreCheck accepts only a
/// non-error result.
/// </summary>
public class WPGetFriendList : WPBase
{
	/// <summary>
	/// tag has no default, yet a null one is still replaced below.
	/// </summary>
	public static void Request(DaldaRo.AsyncHttpCommand<ReqFriendList, ResFriendList>.CompleteHandler callback, Tag tag)
	{
		if (tag == null) {
			tag = new Tag();
		}
		WebPacketController controller = WebPacketController.Instance;
		DaldaRo.AsyncHttpCommand<ReqFriendList, ResFriendList> cmd = new DaldaRo.AsyncHttpCommand<ReqFriendList, ResFriendList> {
			req		= new ReqFriendList { }
		,	OnComplete		= callback
		}.MakeParam(API_GET_FRIEND_LIST,
				   DaldaRo.SyncHttpCommand.REQUEST_DATA_TYPE.REQ_TYPE_STRING,
				   DaldaRo.SyncHttpCommand.RESPONSE_DATA_TYPE.RES_TYPE_STRING)
		.AES128(GetPacketKey());

		controller.Client.Excute(cmd, tag);
	}

	public static bool PreCheck(DaldaRo.AsyncHttpCommand<ReqFriendList, ResFriendList> cmd, DaldaRo.AsyncHttpCommand<ReqFriendList, ResFriendList>.CompleteHandler callback)
	{
		WebResult result = ResultCheck(API_GET_FRIEND_LIST, cmd, cmd.res);
		if (result == null)
		{
			return false;
		}

		// An error re-sends with the same callback and tag, and the reply is rejected.
		if (result.IsError())
		{
			Request(callback, cmd.Tag);
			return false;
		}

		return true;
	}
}
