/// <summary>
/// Empty request body for the friend list call, relying on ReqBase fields only.
/// </summary>
public class ReqFriendList : ReqBase
{
}
