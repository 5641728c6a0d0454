/*
 * Friend ranking response: a list of RankingFriend rows with name, ids, profile, the week's best
 * score, rank, and the flags for sending or requesting hearts.
 */
using System.Collections.Generic;

public class ResFriendRanking : ResBase
{
	public	List<RankingFriend>	rankingFriends;
}

public class RankingFriend
{
	public string name;			// ユーザ名
	public long id;				// ユーザID
	public string mid;			// LINEのID
	public UserProfile profile;	// プロフィール画像
	public double maxPoint;		// 　その週の最高得点
	public bool canHeart;		// ハートを送れる状態か
	public int rank;			// ランキング
	public string imageURL;		// ユーザー画像
	public bool canRequestHeart;// ハートを貰える状態か（ハート受け取り可能状態かつ、相手からのリクエストがきていない場合）
}
