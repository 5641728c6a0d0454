/// <summary>
/// Request payload naming an item id, sender and receiver numbers, and a message number.
/// </summary>
public class ReqAcceptRequestSocialItem : ReqBase
{
	public int itemId;
	public long sender;
	public long receiver;
	public long msgNo;
};
