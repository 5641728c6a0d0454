public class ResGetGameDataNRanking : ResBase
{
	public	int		message;						// 更新メッセージ
	public 	int 	level;							// レベル
	public 	int 	exp;							// 経験値
	public 	int 	weekBestScore;					// 今週のベストスコア
	public 	double 	maxPoint;						// 最高得点
	public	PrizeData[]	prizeList;					// 報酬リスト
	public	int		ruby;							// 送れるルビー数
	public	int		heart;							// 送れるハート数
	public	int		nextLevelExp;					// 次のレベルに必要な経験値
	public  int     prevLevelExp;                   // 前のレベルに必要な経験値
	public 	RankingData[] rankingList;				// ランキングリスト
	/// <summary>
	/// WPGetGameDataNRanking.PreCheck copies this into GameData. A value of 3600 means one hour
	/// remains.
	/// </summary>
	public int 		rankingResetRemainTime;			// ランキングリセットまでの残り時間（秒）
}
