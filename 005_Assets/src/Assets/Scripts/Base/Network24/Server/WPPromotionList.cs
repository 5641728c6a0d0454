/*
 * Fetches promotions with an empty ReqPromotionList. Request runs it through AES128 for
 * API_PROMOTION_LIST and executes it under a Tag, creating a new Tag when none is given. PreCheck
 * returns true only for a result that is non-null and not an error.
 */
using DaldaRo;
using UnityEngine;

public class WPPromotionList : WPBase
{
    static public void Request(AsyncHttpCommand<ReqPromotionList, ResPromotionList>.CompleteHandler callback, Tag tag = null)
	{
		if (tag == null)
			tag = new Tag();

		WebPacketController controller = WebPacketController.Instance;
		AsyncHttpCommand<ReqPromotionList, ResPromotionList> command = new AsyncHttpCommand<ReqPromotionList, ResPromotionList>();
		command.req = new ReqPromotionList();
		command.OnComplete = callback;
        command.MakeParam(API_PROMOTION_LIST).AES128(GetPacketKey());
		
		controller.Client.Excute(command, tag);
	}

    static public bool PreCheck(AsyncHttpCommand<ReqPromotionList, ResPromotionList> cmd, AsyncHttpCommand<ReqPromotionList, ResPromotionList>.CompleteHandler callback)
	{
		WebResult result = ResultCheck(API_PROMOTION_LIST, cmd, cmd.res);
		if (result == null)
			return false;

		if (result.IsError())
		{
			// An error result sends the same request again with the same callback and tag.
			Request(callback, cmd.Tag);
			return false;
		}
		return true;
	}
}
