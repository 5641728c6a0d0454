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

		// last week's result: the user's last week's best among the friends, 5 active points per friend beaten and
		// coins by rank (1000, 500, 300 for the first three), given once
		private ResWeeklyRanking WeeklyRanking(ReqWeeklyRanking req)
		{
			int beaten = User.friends.FindAll(f => f.maxPoint < User.prevWeekScore).Count;
			int rank = User.friends.Count - beaten + 1;
			List<UserItem> rewards = new List<UserItem>();
			if (!User.prevWeekRewarded)
			{
				rewards.Add(new UserItem { itemId = ITEM_ID.ACTIVE_POINT, amount = beaten * 5, level = 1 });
				rewards.Add(new UserItem { itemId = ITEM_ID.GAME_MONEY, amount = rank == 1 ? 1000 : rank == 2 ? 500 : rank == 3 ? 300 : 0, level = 1 });
				foreach (UserItem reward in rewards)
					User.Add(reward.itemId, reward.amount);
				User.prevWeekRewarded = true;
				Log("  last week's score " + User.prevWeekScore + ", rank " + rank + ": " + rewards[0].amount + " active points, " + rewards[1].amount + " coins");
			}
			return new ResWeeklyRanking
			{
				profile = UserRecord.Ranker(User.memberNo, User.mid, User.name, User.level, User.prevWeekScore).profile,
				bestScore = User.prevWeekScore,
				rewardItem = rewards,
				ranking = rank,
				winFriendCount = beaten,
			};
		}
	}
}
