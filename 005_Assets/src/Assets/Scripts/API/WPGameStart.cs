using System.Collections.Generic;

/// <summary>
/// Starts a game with the selected products and slot type. Request fills ReqGameStart and sends it
/// through API_GAME_START. PreCheck rejects null results, re-sends on error and otherwise returns
/// true.
/// </summary>
public class WPGameStart : WPBase
{
	/// <summary>
	/// The parameter named random is the slot type placed into the request.
	/// </summary>
	public static void Request(List<ProductItemData> items, SlotMachineType random, DaldaRo.AsyncHttpCommand<ReqGameStart, ResGameStart>.CompleteHandler callback, Tag tag = null)
	{
		if (tag == null) {
			tag = new Tag();
		}
                
		WebPacketController controller = WebPacketController.Instance;
		DaldaRo.AsyncHttpCommand<ReqGameStart, ResGameStart> cmd = new DaldaRo.AsyncHttpCommand<ReqGameStart, ResGameStart> {
			req = new ReqGameStart
			{
				productList = items
			,	slotType	= random
			}
		,	OnComplete		= callback
		}.MakeParam(API_GAME_START,
				   DaldaRo.SyncHttpCommand.REQUEST_DATA_TYPE.REQ_TYPE_STRING,
				   DaldaRo.SyncHttpCommand.RESPONSE_DATA_TYPE.RES_TYPE_STRING)
		.AES128(GetPacketKey());

		controller.Client.Excute(cmd, tag);
	}

	public static bool PreCheck(DaldaRo.AsyncHttpCommand<ReqGameStart, ResGameStart> cmd, DaldaRo.AsyncHttpCommand<ReqGameStart, ResGameStart>.CompleteHandler callback)
	{
		WebResult result = ResultCheck(API_GAME_START, cmd, cmd.res);
		if (result == null)
		{
			return false;
		}

		if (result.IsError())
		{
			// The retry reuses the product list and slot type from the failed request under the
			// same tag.
			Request(cmd.req.productList, cmd.req.slotType, callback, cmd.Tag);
			return false;
		}

		return true;
	}
}
