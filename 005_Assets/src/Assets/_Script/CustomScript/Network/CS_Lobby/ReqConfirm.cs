/*
 * Confirmation request with fixed channel, coin type and provider codes, and a fresh GUID for each
 * instance.
 */
using System;

public class ReqConfirm : ReqBase
{
	public string remoteip;
	public string productId;
	public string orderId;

	public string chnl 		= "LG";
	public string cointype 	= "Q3";
	public string location 	= LineManager.country;
	public string cpid 		= "CHASER_GG";
	public string svcinf 	= System.Guid.NewGuid().ToString();
	
}
