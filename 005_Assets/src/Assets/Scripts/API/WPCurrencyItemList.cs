/// <summary>
/// Fetches the currency item list. Request wraps an empty ReqCurrencyItemList with the callback,
/// sets it up for API_CURRENCY_ITEM_LIST, applies AES128 with GetPacketKey and passes it to the
/// shared client. PreCheck accepts only a non-error result.
/// </summary>
public class WPCurrencyItemList : WPBase
{
	public static void Request(DaldaRo.AsyncHttpCommand<ReqCurrencyItemList, ResCurrencyItemList>.CompleteHandler callback, Tag tag = null)
	{
		if (tag == null) {
			tag = new Tag();
		}
		WebPacketController controller = WebPacketController.Instance;
		DaldaRo.AsyncHttpCommand<ReqCurrencyItemList, ResCurrencyItemList> cmd = new DaldaRo.AsyncHttpCommand<ReqCurrencyItemList, ResCurrencyItemList> {
			req		= new ReqCurrencyItemList { }
		,	OnComplete		= callback
		}.MakeParam(API_CURRENCY_ITEM_LIST,
				   DaldaRo.SyncHttpCommand.REQUEST_DATA_TYPE.REQ_TYPE_STRING,
				   DaldaRo.SyncHttpCommand.RESPONSE_DATA_TYPE.RES_TYPE_STRING)
		.AES128(GetPacketKey());

		controller.Client.Excute(cmd, tag);
	}

	public static bool PreCheck(DaldaRo.AsyncHttpCommand<ReqCurrencyItemList, ResCurrencyItemList> cmd, DaldaRo.AsyncHttpCommand<ReqCurrencyItemList, ResCurrencyItemList>.CompleteHandler callback)
	{
		WebResult result = ResultCheck(API_CURRENCY_ITEM_LIST, cmd, cmd.res);
		if (result == null)
		{
			return false;
		}

		// An error re-sends with the same callback and tag and returns false, so this reply is not
		// treated as usable.
		if (result.IsError())
		{
			Request(callback, cmd.Tag);
			return false;
		}

		return true;
	}
}
