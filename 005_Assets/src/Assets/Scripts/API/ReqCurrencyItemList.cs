/// <summary>
/// Request body for the currency item list call; remoteip is read when each instance is created.
/// </summary>
public class ReqCurrencyItemList : ReqBase
{
	public	string	remoteip		= UnityEngine.Network.player.ipAddress;
}
