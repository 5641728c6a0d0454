/// <summary>
/// Request body naming the items to enable; remoteip and gameToken are captured at the moment each
/// instance is constructed.
/// </summary>
public class ReqEnableItem : ReqBase
{
	public	string							remoteip		= UnityEngine.Network.player.ipAddress;
	public	string							gameToken		= UserAccount.gameToken;
	public	System.Collections.Generic.List<UserItemReq>	enableItemList;
}
