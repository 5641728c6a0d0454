/*
 * Login-reward request that records the player's IP address from UnityEngine.Network when the
 * object is constructed.
 */
using System.Net.NetworkInformation;

public class ReqLoginReward  : ReqBase
{
	public string remoteip = UnityEngine.Network.player.ipAddress;
}
