/// <summary>
/// Fetches game data through API_GAME_DATA with an empty body. PreCheck re-sends on error and
/// returns true only for a good result.
/// </summary>
public class WPGetGameData : WPBase
{
	public static void Request(DaldaRo.AsyncHttpCommand<ReqGameData, ResGameData>.CompleteHandler callback, Tag tag)
	{
		if (tag == null) {
			tag = new Tag();
		}
		WebPacketController controller = WebPacketController.Instance;
		DaldaRo.AsyncHttpCommand<ReqGameData, ResGameData> cmd = new DaldaRo.AsyncHttpCommand<ReqGameData, ResGameData> {
			req		= new ReqGameData { }
		,	OnComplete		= callback
		}.MakeParam(API_GAME_DATA,
				   DaldaRo.SyncHttpCommand.REQUEST_DATA_TYPE.REQ_TYPE_STRING,
				   DaldaRo.SyncHttpCommand.RESPONSE_DATA_TYPE.RES_TYPE_STRING)
		.AES128(GetPacketKey());

		controller.Client.Excute(cmd, tag);
	}

	public static bool PreCheck(DaldaRo.AsyncHttpCommand<ReqGameData, ResGameData> cmd, DaldaRo.AsyncHttpCommand<ReqGameData, ResGameData>.CompleteHandler callback)
	{
		WebResult result = ResultCheck(API_GAME_DATA, cmd, cmd.res);
		if (result == null)
		{
			return false;
		}

		// The retry keeps the callback and tag, and false rejects this reply.
		if (result.IsError())
		{
			Request(callback, cmd.Tag);
			return false;
		}

		return true;
	}
}
