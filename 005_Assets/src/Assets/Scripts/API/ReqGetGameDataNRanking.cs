/// <summary>
/// Game data and ranking request; txid, country and language are read from UserAccount and
/// LineManager at construction, and gameId defaults to 1.
/// </summary>
public class ReqGetGameDataNRanking : ReqBase
{
	public	string 	   	txid			= UserAccount.txid;
	public 	string 	   	appId			= "YOUR_APP_ID";
	public	string 	   	countryCode		= LineManager.country;
	public	string 	   	acceptLanguage	= LineManager.language;
	public	int 	   	gameId			= 1;
}
