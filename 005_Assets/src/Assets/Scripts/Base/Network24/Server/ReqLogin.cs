/// <summary>
/// Login request whose txid, country code, language and loginType are copied from static state when
/// the object is constructed, not when it is sent.
/// </summary>
public class ReqLogin : ReqBase
{
    public string key;
    public OsType osType;
    public string txid = UserAccount.txid;
    public string countryCode = LineManager.country;
    public string acceptLanguage = LineManager.language;
    public LoginType loginType = UserAccount.loginType;
    public string chnl = "LG";
    public string cointype = "Q3";
    public string cpid = "CHASER_GG";
}
