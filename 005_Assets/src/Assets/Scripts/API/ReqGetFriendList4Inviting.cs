/// <summary>
/// Request body for the invitable friend list; deviceType is ANDROID unless a caller sets it, and
/// WPFriendList4Inviting does not.
/// </summary>
public class ReqFriendList4Inviting : ReqBase
{
	public DeviceType deviceType = DeviceType.ANDROID;
}
