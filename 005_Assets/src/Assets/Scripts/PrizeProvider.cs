/*
 * Plain records for a granted prize (item key, prize id, count) and for one prize list entry with
 * its prob value and description.
 */
using UnityEngine;

public class PrizeData {
	public long itemKey;
	public int prizeId;
	public int cnt;
}

public class PrizeListData {
	public int prizeId;
	public int prob;
	public string description;
}
