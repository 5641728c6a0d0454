/// <summary>
/// Level-up request body; the ITEM_ID constructor stores the enum's int value, and the empty
/// constructor leaves both fields at their defaults.
/// </summary>
public class ReqItemLevelUp : ReqBase
{
	public int itemId;
    public string productId;

    public ReqItemLevelUp(ITEM_ID itemId, string productId)
    {
        this.itemId = (int)itemId;
        this.productId = productId;
    }

	public ReqItemLevelUp(){}
}
