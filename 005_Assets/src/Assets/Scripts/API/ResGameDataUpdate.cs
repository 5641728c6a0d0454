public class ResGameDataUpdate : ResBase
{
	public	int		exp;				// 経験値
	public 	int 	level;				// レベル
	public 	int 	bestScore;			// ベストスコア
	public 	int 	weekBestScore;		// 今週のベストスコア
	public	UserItem[]	itemList;		// アイテム（キャラクター）
	public	bool	levelUped		= false;	// true：レベルアップした
	public	UserItem[] levelUpCharacterItem;	// レベルアップで獲得したキャラクター
	public	LevelReward[] levelRewardList;		// レベルで獲得した報酬
	public 	int 	preRanking;					// 更新前のキャラ得点での順位
	public 	int 	postRanking;				// 更新後のキャラ得点での順位
}

public class LevelReward
{
	public int		level;				// レベル
	/// <summary>
	/// Typed as ITEM_ID here, whereas Product.itemId and EventItem.itemId are plain int values.
	/// </summary>
	public ITEM_ID	itemId;				// アイテムID
	public int		amount;				// アイテム数
}
