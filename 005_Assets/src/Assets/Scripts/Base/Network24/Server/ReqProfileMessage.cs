/// <summary>
/// Profile-message request; WPProfileMessage sets only message, so both flags are sent as false.
/// </summary>
public class ReqProfileMessage  : ReqBase
{
	public bool jackpotExposureFlag;
	public bool lineMessageReceive;
	public string message;
}
