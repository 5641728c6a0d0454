/// <summary>
/// Login response with account ids, login-streak counters and cooltime item states; the dates and
/// times are kept as strings and are not parsed here.
/// </summary>
public class ResLogin : ResBase
{
	public long memberNo;
	public string mid;
    public string lastLoginDate;
	public bool firstLoginToday;
	public int continuousPresent;
	public bool weekFirstLogin;
	public bool lineMessageReceive;
	public string lastFreeItemTime;
	public UserCooltimeItemResponse[] userCooltimeItemList;
	public string serverCurrentTime;
	public int weekLoginCount;
	public int cooltimeSecond;
}
