/// <summary>A product and how many of it, as sent in purchase and game-start requests.</summary>
public class ProductItemData
{
	public string productId;
	public int amount;

	public ProductItemData(string productId, int amount)
	{
		this.productId = productId;
		this.amount = amount;
	}
}
