/// <summary>
/// Fetches the user's item list through API_GET_ITEM_LIST. PreCheck accepts only a non-null,
/// non-error result.
/// </summary>
public class WPGetItemList : WPBase
{
	public static void Request(DaldaRo.AsyncHttpCommand<ReqGetItemList, ResGetItemList>.CompleteHandler callback, Tag tag = null)
	{
		if (tag == null) {
			tag = new Tag();
		}
		WebPacketController controller = WebPacketController.Instance;
		DaldaRo.AsyncHttpCommand<ReqGetItemList, ResGetItemList> cmd = new DaldaRo.AsyncHttpCommand<ReqGetItemList, ResGetItemList> {
			req		= new ReqGetItemList { }
		,	OnComplete		= callback
		}.MakeParam(API_GET_ITEM_LIST,
				   DaldaRo.SyncHttpCommand.REQUEST_DATA_TYPE.REQ_TYPE_STRING,
				   DaldaRo.SyncHttpCommand.RESPONSE_DATA_TYPE.RES_TYPE_STRING)
		.AES128(GetPacketKey());

		controller.Client.Excute(cmd, tag);
	}

	public static bool PreCheck(DaldaRo.AsyncHttpCommand<ReqGetItemList, ResGetItemList> cmd, DaldaRo.AsyncHttpCommand<ReqGetItemList, ResGetItemList>.CompleteHandler callback)
	{
		WebResult result = ResultCheck(API_GET_ITEM_LIST, cmd, cmd.res);
		if (result == null)
		{
			return false;
		}

		// An error re-sends with the same callback and tag and rejects the current reply.
		if (result.IsError())
		{
			Request(callback, cmd.Tag);
			return false;
		}

		return true;
	}
}
