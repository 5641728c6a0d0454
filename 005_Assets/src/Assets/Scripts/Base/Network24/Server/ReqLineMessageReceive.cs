/// <summary>
/// Request body for the receive toggle; WPLineMessageReceive sets only lineMessageReceive and
/// leaves message null.
/// </summary>
public class ReqLineMessageReceive  : ReqBase
{
	public bool lineMessageReceive;
	public string message;
}
