using System.Collections.Generic;

public class ResFriendList : ResBase
{
	public	List<FriendInfo>	friendList;
}

public class FriendInfo {
	public 	string	name;			// 友達の名前
	/// <summary>
	/// memberNo is a long, like the id fields of LineFriend and RankingFriend.
	/// </summary>
	public	long	memberNo;		// 友達のメンバー番号
	public 	int 	level;			// 友達のレベル
	public 	string	msg;			// 相手からのメッセージ
	public 	string 	imageUrl;		// プロフィール画像のURL
	public 	bool 	sendHelper;		// 自分がレンタルキャラを送ったかのフラグ
	public 	bool 	sendPossible;	// 自分が友達へハートが送れるかのフラグ trueのとき送れない
	public 	bool 	requestHelper;	// 相手からハートをリクエストしているかのフラグ
	public	string	lastLoginDate;	// 最終ログイン日時
}
