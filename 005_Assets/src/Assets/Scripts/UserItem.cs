/*
 * Item transport records: id-amount pairs, a user item keyed by ITEM_ID, a request copy that
 * stores the id as an int, and a cooltime response. The ITEM_ID constructors set amount and level
 * to 1.
 */
using System;

public class ItemShortData {
    public int itemId;
    public int amount;

	public ItemShortData() {
	}

	public ItemShortData(int itemId, int amount) {
		this.itemId = itemId;
		this.amount = amount;
	}
}

public class CharItemShortData {
	public int itemId;
    public int exp;
}

public class UserItem {
    public int level;
    public ITEM_ID itemId;
    public int amount;
    public int slotId;
    public int exp;
    public bool wearItem;
    public bool freeItem;

	public UserItem() {
	}

	public UserItem(ITEM_ID itemId) {
		this.itemId = itemId;
		this.amount = 1;
		this.level = 1;
	}
}

public class UserItemReq {
    public int level;
    public int itemId;
    public int amount;
    public int slotId;
    public int exp;
    public bool wearItem;
    public bool freeItem;

	public UserItemReq() {
	}

	public UserItemReq(ITEM_ID itemId) {
		// Stores the enum's underlying integer value.
		this.itemId = (int)itemId;
		this.amount = 1;
		this.level = 1;
	}
}

public class UserCooltimeItemResponse {
    public int itemId;
    public DateTime provideDate;
}
