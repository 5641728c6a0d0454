// Stand-in for the game's servers: the ranking panel's paths (energy sent to a friend, once a day each, into the
// friend's message box; the profile message), the ranking rows' send state and message from the user record, and
// the start of a new week (last week's score kept for its reward).
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Stubs
{
	public partial class GameServer
	{
		const int MESSAGE_COOL_TIME_INVALID = -40000;	// ErrorIndex.MESSAGE_COOL_TIME_INVALID
		const int SOCIAL_ITEM_NOT_FOUND = -30020;		// ErrorIndex.ITEM_SOCIAL_ITEM_NOT_FOUND

		private void AddRankingApi()
		{
			On<ReqSendSocialItem, ResSendSocialItem>(WPBase.API_SEND_SOCIAL_ITEM, SendSocialItem);
			On<ReqProfileMessage, ResProfileMessage>(WPBase.API_PROFILE_SET_MESSAGE, req =>
			{
				User.profileMessage = req.message;
				Log("  profile message \"" + req.message + "\"");
				return new ResProfileMessage();
			});
		}

		// one energy to a friend who takes it, once a day: a message in the friend's box
		private ResSendSocialItem SendSocialItem(ReqSendSocialItem req)
		{
			RankingData friend = User.friends.Find(f => f.id == req.receiver);
			if (friend == null || friend.profile == null || !friend.profile.sendPossible || req.itemId != (int)ITEM_ID.ENERGY)
				return new ResSendSocialItem { result = SOCIAL_ITEM_NOT_FOUND };
			DateTime now = DateTime.Now;
			DateTime sent;
			if (User.energySent.TryGetValue(friend.id, out sent) && sent.Date == now.Date)
			{
				Log("  energy to " + friend.name + " was sent today already");
				return new ResSendSocialItem { result = MESSAGE_COOL_TIME_INVALID };
			}
			User.energySent[friend.id] = now;
			List<Message> box;
			if (!User.friendMessages.TryGetValue(friend.id, out box))
				User.friendMessages[friend.id] = box = new List<Message>();
			box.Add(new Message
			{
				name = User.name,
				messageType = LineMessageType.SOCIAL_ITEM_SEND,
				messageId = box.Count + 1,
				receiveTime = now.ToString(DATE_FORMAT, CultureInfo.InvariantCulture),
				senderId = User.memberNo,
				rewardItem = new UserItem { itemId = ITEM_ID.ENERGY, amount = 1, level = 1 },
			});
			Log("  energy to " + friend.name + ", " + box.Count + " in their message box");
			return new ResSendSocialItem { itemList = User.GetItemList(), itemId = req.itemId, amount = 1 };
		}

		// the rows' send state (a friend takes energy, not sent today) and the user's own profile message
		private void RankingRows(List<RankingData> ranking)
		{
			DateTime today = DateTime.Now.Date;
			foreach (RankingData row in ranking)
			{
				if (row.id == User.memberNo)
				{
					row.profile.msg = User.profileMessage;
					continue;
				}
				DateTime sent;
				row.canHeart = row.profile.sendPossible && !(User.energySent.TryGetValue(row.id, out sent) && sent.Date == today);
			}
		}

		// a login in a new week: this week's best becomes last week's score, whose reward is then due
		private void NewWeek()
		{
			User.prevWeekScore = User.weekBestScore;
			User.prevWeekRewarded = User.prevWeekScore == 0;
			User.weekBestScore = 0;
		}
	}
}
