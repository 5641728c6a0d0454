/// <summary>
/// Reports a finished game's score, experience and counters through API_GAME_DATA_UPDATE. PreCheck
/// re-sends on error and returns true only for a good result.
/// </summary>
public class WPGameDataUpdate : WPBase
{
	public static ReqGameDataUpdate data = new ReqGameDataUpdate { };

	public static void Request(int gameScore, int gameXp, int checkPoint, int oneJump, int twoJump, int hit, int bonusTimeBox, DaldaRo.AsyncHttpCommand<ReqGameDataUpdate, ResGameDataUpdate>.CompleteHandler callback, Tag tag)
	{
		if (tag == null) {
			tag = new Tag();
		}
                
		WebPacketController controller = WebPacketController.Instance;
		// gameId is fixed at 1, and the two item lists are references to UserAccount's lists at
		// build time.
		DaldaRo.AsyncHttpCommand<ReqGameDataUpdate, ResGameDataUpdate> cmd = new DaldaRo.AsyncHttpCommand<ReqGameDataUpdate, ResGameDataUpdate> {
			req		= new ReqGameDataUpdate
			{
				gameId		= 1,
				gameToken	= UserAccount.gameToken,
				score		= gameScore,
				exp			= gameXp,
				checkPointCount = checkPoint,
				oneJumpCount	= oneJump,
				twoJumpCount	= twoJump,
				hitCount		= hit,
				bonusTimeBoxCount	= bonusTimeBox,
				acquireItemList	= UserAccount.acquireItemList,
				characterItemList	= UserAccount.characterItemList
			}
		,	OnComplete		= callback
		}.MakeParam(API_GAME_DATA_UPDATE,
				   DaldaRo.SyncHttpCommand.REQUEST_DATA_TYPE.REQ_TYPE_STRING,
				   DaldaRo.SyncHttpCommand.RESPONSE_DATA_TYPE.RES_TYPE_STRING)
		.AES128(GetPacketKey());

		controller.Client.Excute(cmd, tag);
	}

	public static bool PreCheck(DaldaRo.AsyncHttpCommand<ReqGameDataUpdate, ResGameDataUpdate> cmd, DaldaRo.AsyncHttpCommand<ReqGameDataUpdate, ResGameDataUpdate>.CompleteHandler callback)
	{
		WebResult result = ResultCheck(API_GAME_DATA_UPDATE, cmd, cmd.res);
		if (result == null)
		{
			return false;
		}

		if (result.IsError())
		{
			// The retry passes the counters back from the failed request, but the gameToken and
			// both item lists are read again from UserAccount at that moment.
			Request(cmd.req.score, cmd.req.exp, cmd.req.checkPointCount, cmd.req.oneJumpCount, cmd.req.twoJumpCount, cmd.req.hitCount, cmd.req.bonusTimeBoxCount, callback, cmd.Tag);
			return false;
		}

		return true;
	}
}
