/*
 * Event item list response bundling hot items, free-experience items and gacha event windows,
 * together with the EventItem and SlotMachineEvent entry types. Date windows arrive as strings,
 * and nothing here parses them.
 */
using System.Collections.Generic;

public class ResEventItemList : ResBase
{
	public	List<HotItem>				hotItemList;		// ホットアイテムリスト
	public	List<FreeExperienceItem>	freeExperienceItemList;		// フリー体験アイテム
	public	List<SlotMachineEvent>		slotMachineEventList;		// ガチャ関連のイベント
}

/// <summary>
/// Event entry that ties an item and product id to a sequence number and a string date window.
/// </summary>
public class EventItem
{
	public int		itemId;
	public string	productId;
	public long		seq;
	public string	fromDate;
	public string	toDate;
}

/// <summary>
/// Gacha event window: a slot type and result type with a multiplier active between two date
/// strings.
/// </summary>
public class SlotMachineEvent
{
	public SlotMachineType			slotType;				// スロットマシンタイプ
	public SlotMachineResultType	resultType;				// スロットマシン結果タイプ
	public string					fromDate;				// 開始日時
	public string					toDate;					// 終了日時
	public double					multiple;				// 倍率
}
