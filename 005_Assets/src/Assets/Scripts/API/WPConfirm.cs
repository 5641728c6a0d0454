/// <summary>
/// Sends a confirmation for a product and order, then checks the reply. Request builds a ReqConfirm
/// and binds the callback. It configures the command for API_CONFIRM with string request and
/// response types, applies AES128 with the key from GetPacketKey and hands it to the shared client.
/// PreCheck returns true only for a non-null, non-error result.
/// </summary>
public class WPConfirm : WPBase
{
	//=========================================================================
	//リクエスト送信
	//-------------------------------------------------------------------------
	public static void Request(string productId0, string orderId0, DaldaRo.AsyncHttpCommand<ReqConfirm, ResConfirm>.CompleteHandler callback, Tag tag = null)
	{
		// A missing tag is replaced so that Excute and any later retry, which passes cmd.Tag back
		// in, always have one.
		if (tag == null)
		{
			tag = new Tag();
		}
		WebPacketController controller = WebPacketController.Instance;
		DaldaRo.AsyncHttpCommand<ReqConfirm, ResConfirm> cmd = new DaldaRo.AsyncHttpCommand<ReqConfirm, ResConfirm>
		{	req = new ReqConfirm
			{	remoteip	= UnityEngine.Network.player.ipAddress
			,	productId	= productId0
			,	orderId		= orderId0
			}
		,	OnComplete		= callback
		}
		.MakeParam(API_CONFIRM,
				   DaldaRo.SyncHttpCommand.REQUEST_DATA_TYPE.REQ_TYPE_STRING,
				   DaldaRo.SyncHttpCommand.RESPONSE_DATA_TYPE.RES_TYPE_STRING)
		.AES128(GetPacketKey());

		controller.Client.Excute(cmd, tag);
	}

	public static bool PreCheck(DaldaRo.AsyncHttpCommand<ReqConfirm, ResConfirm> cmd, DaldaRo.AsyncHttpCommand<ReqConfirm, ResConfirm>.CompleteHandler callback)
	{
		WebResult result = ResultCheck(API_CONFIRM, cmd, cmd.res);
		if (result == null)
		{
			return false;
		}

		if (result.IsError())
		{
			// On an error the same product and order are re-sent under the original tag, and false
			// tells the caller to ignore this reply.
			Request(cmd.req.productId, cmd.req.orderId, callback, cmd.Tag);
			return false;
		}

		return true;
	}
}
