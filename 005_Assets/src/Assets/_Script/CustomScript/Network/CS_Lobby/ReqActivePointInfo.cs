/*
 * Request payload carrying the local player's IP address, read when the object is built.
 */
using UnityEngine;

public class ReqActivePointInfo : ReqBase
{
	public string remoteip = Network.player.ipAddress;
};
