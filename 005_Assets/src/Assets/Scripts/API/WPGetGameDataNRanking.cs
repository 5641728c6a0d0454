/// <summary>
/// Fetches game data together with friend ranking through API_GAME_DATA_AND_RANKING. PreCheck
/// rejects null or error results. On success it copies the ranking reset countdown into GameData.
/// </summary>
public class WPGetGameDataNRanking : WPBase
{
	public static void Request(DaldaRo.AsyncHttpCommand<ReqGetGameDataNRanking, ResGetGameDataNRanking>.CompleteHandler callback, Tag tag = null)
	{
		if (tag == null) {
			tag = new Tag();
		}
		WebPacketController controller = WebPacketController.Instance;
		DaldaRo.AsyncHttpCommand<ReqGetGameDataNRanking, ResGetGameDataNRanking> cmd = new DaldaRo.AsyncHttpCommand<ReqGetGameDataNRanking, ResGetGameDataNRanking> {
			req		= new ReqGetGameDataNRanking { }
		,	OnComplete		= callback
		}.MakeParam(API_GAME_DATA_AND_RANKING,
				   DaldaRo.SyncHttpCommand.REQUEST_DATA_TYPE.REQ_TYPE_STRING,
				   DaldaRo.SyncHttpCommand.RESPONSE_DATA_TYPE.RES_TYPE_STRING)
		.AES128(GetPacketKey());

		controller.Client.Excute(cmd, tag);
	}

	public static bool PreCheck(DaldaRo.AsyncHttpCommand<ReqGetGameDataNRanking, ResGetGameDataNRanking> cmd, DaldaRo.AsyncHttpCommand<ReqGetGameDataNRanking, ResGetGameDataNRanking>.CompleteHandler callback)
	{
		WebResult result = ResultCheck(API_GAME_DATA_AND_RANKING, cmd, cmd.res);
		if (result == null)
		{
			return false;
		}

		if (result.IsError())
		{
			Request(callback, cmd.Tag);
			return false;
		}

		// Runs only after the checks, so a failed reply never overwrites the stored countdown; the
		// field's own comment gives the unit as seconds.
		GameData.rankingResetRemainTime = cmd.res.rankingResetRemainTime;

		return true;
	}
}
