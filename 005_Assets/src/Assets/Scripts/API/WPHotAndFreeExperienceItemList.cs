/// <summary>
/// Fetches hot and free-experience items in one call through API_HOT_FREE_PLAY_ITEM. The request
/// body is empty, and PreCheck rejects null results, re-sends on error and otherwise returns true.
/// </summary>
public class WPHotAndFreeExperienceItemList : WPBase
{
	/// <summary>
	/// tag must be passed explicitly here, though null is accepted and replaced with a new Tag.
	/// </summary>
	public static void Request(DaldaRo.AsyncHttpCommand<ReqHotAndFreeExperienceItemList, ResHotAndFreeExperienceItemList>.CompleteHandler callback, Tag tag)
	{
		if (tag == null) {
			tag = new Tag();
		}
		WebPacketController controller = WebPacketController.Instance;
		DaldaRo.AsyncHttpCommand<ReqHotAndFreeExperienceItemList, ResHotAndFreeExperienceItemList> cmd = new DaldaRo.AsyncHttpCommand<ReqHotAndFreeExperienceItemList, ResHotAndFreeExperienceItemList> {
			req		= new ReqHotAndFreeExperienceItemList { }
		,	OnComplete		= callback
		}.MakeParam(API_HOT_FREE_PLAY_ITEM,
				   DaldaRo.SyncHttpCommand.REQUEST_DATA_TYPE.REQ_TYPE_STRING,
				   DaldaRo.SyncHttpCommand.RESPONSE_DATA_TYPE.RES_TYPE_STRING)
		.AES128(GetPacketKey());

		controller.Client.Excute(cmd, tag);
	}

	public static bool PreCheck(DaldaRo.AsyncHttpCommand<ReqHotAndFreeExperienceItemList, ResHotAndFreeExperienceItemList> cmd, DaldaRo.AsyncHttpCommand<ReqHotAndFreeExperienceItemList, ResHotAndFreeExperienceItemList>.CompleteHandler callback)
	{
		WebResult result = ResultCheck(API_HOT_FREE_PLAY_ITEM, cmd, cmd.res);
		if (result == null)
		{
			return false;
		}

		// The retry reuses the callback and tag, so the new reply reaches the same handler.
		if (result.IsError())
		{
			Request(callback, cmd.Tag);
			return false;
		}

		return true;
	}
}
