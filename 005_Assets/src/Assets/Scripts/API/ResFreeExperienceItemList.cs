/*
 * Response for free-experience items. Each FreeExperienceItem holds an embedded Product giving
 * level, price, pay type, discount flag and bonus item. FreeExperienceItem is also reused by the
 * event and combined hot-item responses.
 */
using System.Collections.Generic;

public class ResFreeExperienceItemList : ResBase
{
	public	List<FreeExperienceItem>	freeExperienceItemList;
}

public class FreeExperienceItem
{
	public int		itemId;
	public string	productId;
	public long		seq;
	public Product	product;
	public string	fromDate;
	public string	toDate;
}

public class Product
{
	public int		level;				// レベル
	public int		itemId;				// アイテムID
	public int		amount;				// 数量
	public int		itemLevel;			// 商品レベル
	public PayType	payType;			// 支払種別
	public int		price;				// 価格
	public bool		discount;			// 割引有無
	public string	productId;			// 商品ID
	public int		userLevel;			// ユーザレベル
	public int		bonusItemId;		// ボーナスアイテムID
	public int		bonusAmount;		// ボーナス数
}
