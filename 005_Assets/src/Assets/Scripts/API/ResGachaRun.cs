/*
 * Gacha result echoing the slot key, slot type and result type, with the UserItem list the run
 * awarded.
 */
using System.Collections.Generic;

public class ResGachaRun : ResBase
{
	public SlotMachineResultType	resultType;			// SlotMachineResultType
	public long						slotKey;			// スロットキー
	public SlotMachineType			slotType;			// スロットマシンタイプ
	public List<UserItem>			itemList;			// 取得アイテム
}
