/// <summary>
/// Requests the friend ranking from API_FRIEND_RANKING and checks the result. PreCheck re-sends on
/// an error and returns true only when ResultCheck gives a non-error result.
/// </summary>
public class WPFriendRanking : WPBase
{
	public static void Request(DaldaRo.AsyncHttpCommand<ReqFriendRanking, ResFriendRanking>.CompleteHandler callback, Tag tag)
	{
		if (tag == null) {
			tag = new Tag();
		}
		WebPacketController controller = WebPacketController.Instance;
		// No fields are set, so the ranking request goes out with the null, zero and false
		// defaults from ReqFriendRanking.
		DaldaRo.AsyncHttpCommand<ReqFriendRanking, ResFriendRanking> cmd = new DaldaRo.AsyncHttpCommand<ReqFriendRanking, ResFriendRanking> {
			req		= new ReqFriendRanking { }
		,	OnComplete		= callback
		}.MakeParam(API_FRIEND_RANKING,
				   DaldaRo.SyncHttpCommand.REQUEST_DATA_TYPE.REQ_TYPE_STRING,
				   DaldaRo.SyncHttpCommand.RESPONSE_DATA_TYPE.RES_TYPE_STRING)
		.AES128(GetPacketKey());

		controller.Client.Excute(cmd, tag);
	}

	public static bool PreCheck(DaldaRo.AsyncHttpCommand<ReqFriendRanking, ResFriendRanking> cmd, DaldaRo.AsyncHttpCommand<ReqFriendRanking, ResFriendRanking>.CompleteHandler callback)
	{
		WebResult result = ResultCheck(API_FRIEND_RANKING, cmd, cmd.res);
		if (result == null)
		{
			return false;
		}

		if (result.IsError())
		{
			Request(callback, cmd.Tag);
			return false;
		}

		return true;
	}
}
