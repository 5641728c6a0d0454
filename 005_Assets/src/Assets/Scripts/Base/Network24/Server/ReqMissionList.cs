/*
 * Mission-list request that captures the player's IP from UnityEngine.Network when the object is
 * constructed.
 */
using System.Net.NetworkInformation;

public class ReqMissionList : ReqBase 
{
	public string remoteip = UnityEngine.Network.player.ipAddress;
}
