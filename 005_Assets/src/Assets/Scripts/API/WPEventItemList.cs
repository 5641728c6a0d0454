/// <summary>
/// Fetches the event item list. Request sends an empty ReqEventItemList for API_EVENT_ITEM_LIST
/// through AES128 and the shared client. PreCheck returns false on a null or error result and true
/// otherwise.
/// </summary>
public class WPEventItemList : WPBase
{
	public static void Request(DaldaRo.AsyncHttpCommand<ReqEventItemList, ResEventItemList>.CompleteHandler callback, Tag tag = null)
	{
		if (tag == null) {
			tag = new Tag();
		}
		WebPacketController controller = WebPacketController.Instance;
		DaldaRo.AsyncHttpCommand<ReqEventItemList, ResEventItemList> cmd = new DaldaRo.AsyncHttpCommand<ReqEventItemList, ResEventItemList> {
			req		= new ReqEventItemList { }
		,	OnComplete		= callback
		}.MakeParam(API_EVENT_ITEM_LIST,
				   DaldaRo.SyncHttpCommand.REQUEST_DATA_TYPE.REQ_TYPE_STRING,
				   DaldaRo.SyncHttpCommand.RESPONSE_DATA_TYPE.RES_TYPE_STRING)
		.AES128(GetPacketKey());

		controller.Client.Excute(cmd, tag);
	}

	public static bool PreCheck(DaldaRo.AsyncHttpCommand<ReqEventItemList, ResEventItemList> cmd, DaldaRo.AsyncHttpCommand<ReqEventItemList, ResEventItemList>.CompleteHandler callback)
	{
		WebResult result = ResultCheck(API_EVENT_ITEM_LIST, cmd, cmd.res);
		if (result == null)
		{
			return false;
		}

		// An error triggers a new request with the same callback and tag; the current reply is
		// rejected.
		if (result.IsError())
		{
			Request(callback, cmd.Tag);
			return false;
		}

		return true;
	}
}
