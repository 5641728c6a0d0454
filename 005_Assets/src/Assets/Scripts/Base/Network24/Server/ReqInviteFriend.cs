/// <summary>
/// Request body for an invite, naming the friend by friendMid together with a DeviceType.
/// </summary>
public class ReqInviteFriend  : ReqBase
{
	public DeviceType deviceType;
	public string friendMid;
}
