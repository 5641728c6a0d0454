/*
 * Request body that starts a game with the chosen product list and slot type; gameId defaults to
 * 1.
 */
using System.Collections.Generic;

public class ReqGameStart : ReqBase
{
	public int gameId = 1;	// ゲーム番号
	public List<ProductItemData> productList;	// 商品リスト
	public SlotMachineType slotType;			// SlotMachineType
}
