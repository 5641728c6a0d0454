/// <summary>
/// Request body carrying one item id; WPIncreaseCooltimeItem always sets it to ITEM_ID.ENERGY.
/// </summary>
public class ReqIncreaseCooltimeItem  : ReqBase
{
	public int itemId;
}
