/// <summary>
/// Request payload naming an item, an amount, a free-item flag and a key string.
/// </summary>
public class ReqCheatting : ReqBase
{
	public int itemId;
	public bool freeItem;
	public int amount;
	public string secretKey;
}
