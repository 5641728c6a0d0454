/*
 * Invitable friend list with today's and total invite counts; WPFriendList4Inviting copies both
 * counts and every LineFriend into UserAccount.
 */
using System.Collections.Generic;

public class ResFriendList4Inviting : ResBase
{
	public	List<LineFriend>	friendList;
	public 	int					todayInviteCount;
	public 	int					totalInviteCount;
}

public class LineFriend {
	public	string 	name;			// ユーザ名
	public	long	id;				// ユーザID
	public	string 	imageUrl;		// プロフィール画像のURL
	public	bool 	sendable;		// 招待が可能か
	public	string 	mid;			// LINEのID
}
