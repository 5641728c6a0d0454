/*
 * Game data response with level, experience, best scores, prizes and owned characters; levelUped
 * defaults to false, and levelUpCharacterItem lists characters gained by levelling.
 */
using System.Collections.Generic;

public class ResGameData : ResBase
{
	public	int		message;					// 更新メッセージ
	public 	int 	level;						// レベル
	public 	int 	exp;						// 経験値
	public 	int 	weekBestScore;				// 今週のベストスコア
	public 	double 	maxPoint;					// 最高得点
	public	List<Prize>	prizeList;				// 報酬リスト
	public	UserItem[] itemList;				// 所持キャラクター
	public	bool	levelUped = false;			// true：レベルアップした
	public	UserItem[] levelUpCharacterItem;	// レベルアップで獲得したキャラクター
}

/// <summary>
/// Prize row giving an item key, a prize id and a count.
/// </summary>
public class Prize {
	public long		itemKey;
	public int 		prizeId;
	public int 		cnt;
}
