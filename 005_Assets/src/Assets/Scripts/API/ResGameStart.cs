/*
 * Game start response carrying the game token for the run, the slot result type and any in-game
 * events. Each InGameEvent gives its window as date strings plus bonus multipliers where 1.0
 * leaves a value unchanged.
 */
using System.Collections.Generic;

public class ResGameStart : ResBase
{
	public string gameToken;					// ゲームトークン
	public List<InGameEvent> inGameEvent;		// インゲームイベント
	public SlotMachineResultType slotResultType;	// SlotMachineResultType
}

/// <summary>
/// One in-game event; the item, experience and currency bonuses are plain multipliers and the bonus
/// character is named by item id.
/// </summary>
public class InGameEvent
{
	public long eventId;						// イベントID
	public string startDateString;				// 開始日時
	public string endDateString;				// 終了日時
	public string title;						// イベントタイトル

	public float itemBonusA;					// アイテムAボーナス（1.0：等倍）
	public float itemBonusB;					// アイテムBボーナス（1.0：等倍）
	public float itemBonusC;					// アイテムCボーナス（1.0：等倍）
	public int bonusCharacterItemId;			// ボーナスキャラクターアイテムID
	public float bonusCharacterItemScore;		// ボーナスキャラクターアイテムスコア
	public float expBonus;						// 取得エクスペリエンスボーナス（1.0：等倍）
	public float gameMoneyBonus;				// ゲーム内通貨ボーナス（1.0：等倍）
	public float itemBonusS;					// アイテムSボーナス（1.0：等倍）
};
