/// <summary>
/// Friend ranking request whose fields all default to null, zero or false; WPFriendRanking sends it
/// with these defaults unchanged.
/// </summary>
public class ReqFriendRanking : ReqBase
{
	public	string 	   	txid			= null;
	public	string 	   	appId			= null;
	public	string 	   	countryCode		= null;
	public	string 	   	acceptLanguage	= null;
	public	int 	   	gameId			= 0;
	public 	int		   	rankType		= 0;
	public 	bool		past			= false;
}
