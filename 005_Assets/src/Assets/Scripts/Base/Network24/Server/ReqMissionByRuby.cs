/*
 * Mission request paid with a product id; location, the IP address and a new GUID in svcinf are
 * fixed per instance at construction.
 */
using System;

public class ReqMissionByRuby : ReqBase
{
	public string productNo;
	public int questId;
	public int point;
    public string chnl = "LG";
    public string cointype = "Q3";
    public string location = LineManager.country;
    public string cpid = "CHASER_GG";
    /// <summary>
    /// Each instance gets its own GUID string, so the body rebuilt by WPMissionByRuby.PreCheck
    /// carries a different svcinf.
    /// </summary>
    public string svcinf = System.Guid.NewGuid().ToString();
    public string remoteip = UnityEngine.Network.player.ipAddress;

}
