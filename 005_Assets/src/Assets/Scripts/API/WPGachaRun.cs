/// <summary>
/// Runs a gacha for a given slot machine type. Request places the type in ReqGachaRun and sends it
/// through API_GACHA_RUN. PreCheck rejects null results and re-sends on error.
/// </summary>
public class WPGachaRun : WPBase
{
	public static void Request(SlotMachineType slotMachineType, DaldaRo.AsyncHttpCommand<ReqGachaRun, ResGachaRun>.CompleteHandler callback, Tag tag = null)
	{
		if (tag == null) {
			tag = new Tag();
		}
		WebPacketController controller = WebPacketController.Instance;
		DaldaRo.AsyncHttpCommand<ReqGachaRun, ResGachaRun> cmd = new DaldaRo.AsyncHttpCommand<ReqGachaRun, ResGachaRun> {
			req = new ReqGachaRun
			{
				slotType	= slotMachineType
			}
		,	OnComplete		= callback
		}.MakeParam(API_GACHA_RUN,
				   DaldaRo.SyncHttpCommand.REQUEST_DATA_TYPE.REQ_TYPE_STRING,
				   DaldaRo.SyncHttpCommand.RESPONSE_DATA_TYPE.RES_TYPE_STRING)
		.AES128(GetPacketKey());

		controller.Client.Excute(cmd, tag);
	}

	public static bool PreCheck(DaldaRo.AsyncHttpCommand<ReqGachaRun, ResGachaRun> cmd, DaldaRo.AsyncHttpCommand<ReqGachaRun, ResGachaRun>.CompleteHandler callback)
	{
		WebResult result = ResultCheck(API_GACHA_RUN, cmd, cmd.res);
		if (result == null)
		{
			return false;
		}

		if (result.IsError())
		{
			// The retry takes its slot type from the failed request, so the same machine is run
			// again.
			Request(cmd.req.slotType, callback, cmd.Tag);
			return false;
		}

		return true;
	}
}
