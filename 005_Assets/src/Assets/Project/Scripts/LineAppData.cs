/*
 * Plain data holders for Line settings and results. LineAppInfo pairs a version and store link
 * with a LineExtras of server addresses, LineLoginResult carries login tokens and locale, and
 * LineCallbackData holds a transaction's status and message. Fields are public and are filled
 * either by the full constructors or field by field after the empty constructors.
 */
using UnityEngine;

public class LineAppInfo
{
    public string version;
    public string marketAppLink;
    public LineExtras extras;

	public LineAppInfo()
	{
	}
	
	public LineAppInfo (LineExtras extras, string version, string marketAppLink)
	{
		this.extras = extras;
        this.version = version;
		this.marketAppLink = marketAppLink;
	}
	
	/// <summary>
	/// Read-only access to the same extras object as the field.
	/// </summary>
	public LineExtras Extra {
		get { 
			return extras;
		}
		
	}
}
// 라인 API : Result br 객체
public class LineLoginResult
{
	/// <summary>
	/// Strings start empty rather than null when the empty constructor is used.
	/// </summary>
	public string transactionID = string.Empty;
	public string encryptedInfo = string.Empty;
	public string appID = string.Empty;
	public string country = string.Empty;
	public string language = string.Empty;
	public string accessToken = string.Empty;
	public string refreshToken = string.Empty;

	public LineLoginResult (string transactionID, string encryptedInfo, string appID, string coutry, string language, string accessToken, string refreshToken)
	{
		this.transactionID = transactionID;
		this.encryptedInfo = encryptedInfo;
		this.appID = appID;
		// The constructor parameter coutry fills the country field.
		country = coutry;
		this.language = language;
		this.accessToken = accessToken;
		this.refreshToken = refreshToken;
	}
	public LineLoginResult ()
	{
	}
}
// 라인 API Setting 파일 객체 : extras 부분
public class LineExtras
{
	public string proxyServerIP = string.Empty;
	public string sccServerIP  = string.Empty;
	public string billingGWServerIP = string.Empty;
	public string guestAuthServerIP = string.Empty;
	public string gameServerIP = string.Empty;
	
	public LineExtras ()
	{
		
	}
	public LineExtras (string proxyServerIP, string sccServerIP, string billingGWServerIP, string guestAuthServerIP, string gameServerIP)
	{
		this.proxyServerIP = proxyServerIP;
		this.sccServerIP = sccServerIP;
		this.billingGWServerIP = billingGWServerIP;
		this.guestAuthServerIP = guestAuthServerIP;
		this.gameServerIP = gameServerIP;
	}
	
}

public class LineCallbackData
{
    /// <summary>
    /// transactionID starts null, unlike the empty-string defaults in LineLoginResult.
    /// </summary>
    public string transactionID = null;
    public int status;
    public long registTime;
    public int serviceID;
    public string RstMsg;
	
	public LineCallbackData()
	{
		
	}
}
