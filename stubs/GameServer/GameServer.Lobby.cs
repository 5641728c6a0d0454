// Stand-in for the game's servers: the API paths the lobby calls when it comes up (unread message count, active
// point info, last week's ranking result), answered from the request and the user record.
using System.Collections.Generic;

namespace Stubs
{
	public partial class GameServer
	{
		private void AddLobbyApi()
		{
			On<ReqUnreadMessageCount, ResUnreadMessageCount>(WPBase.API_MESSAGE_COUNT, req => new ResUnreadMessageCount { unReadMessageCount = User.messages.Count });
			On<ReqActivePointInfo, ResActivePointInfo>(WPBase.API_ACTIVE_POINT_INFO, req => new ResActivePointInfo { totalPoint = User.activePoint });
			On<ReqWeeklyRanking, ResWeeklyRanking>(WPBase.API_WEEKLY_RANKING, WeeklyRanking);
		}

		// last week's result: the user's weekly best among the friends, 5 active points per friend beaten
		private ResWeeklyRanking WeeklyRanking(ReqWeeklyRanking req)
		{
			int beaten = User.friends.FindAll(f => f.maxPoint < User.weekBestScore).Count;
			UserItem reward = new UserItem { itemId = ITEM_ID.ACTIVE_POINT, amount = beaten * 5, level = 1 };
			User.Add(reward.itemId, reward.amount);
			return new ResWeeklyRanking
			{
				profile = UserRecord.Ranker(User.memberNo, User.mid, User.name, User.level, User.weekBestScore).profile,
				bestScore = User.weekBestScore,
				rewardItem = new List<UserItem> { reward },
				ranking = User.friends.Count - beaten + 1,
				winFriendCount = beaten,
			};
		}
	}
}
