// Stand-in for the game's servers: what the user record keeps for the lobby's screen (profile message, energy sent
// to friends, the friends' message boxes, last week's score and its reward, the week's login rewards).
using System;
using System.Collections.Generic;

namespace Stubs
{
	public partial class UserRecord
	{
		public string profileMessage;

		// the friends take energy (their profile's sendPossible)
		public UserRecord()
		{
			foreach (RankingData friend in friends)
				friend.profile.sendPossible = true;
		}

		// the day energy was last sent to each friend (by member number), and what each friend's message box holds
		public Dictionary<long, DateTime> energySent = new Dictionary<long, DateTime>();
		public Dictionary<long, List<Message>> friendMessages = new Dictionary<long, List<Message>>();

		// last week's best score (kept when a login starts a new week) and whether its reward was given
		public int prevWeekScore;
		public bool prevWeekRewarded = true;

		// the login reward of each day of the week (questId = the week's login count, 1..7)
		public List<QuestReward> weekLoginRewards = new List<QuestReward>
		{
			new QuestReward { questId = 1, itemId = (int)ITEM_ID.GAME_MONEY, amount = 500 },
			new QuestReward { questId = 2, itemId = (int)ITEM_ID.GAME_MONEY, amount = 1000 },
			new QuestReward { questId = 3, itemId = (int)ITEM_ID.BOOSTER_HP_PLUS, amount = 1 },
			new QuestReward { questId = 4, itemId = (int)ITEM_ID.GAME_MONEY, amount = 1500 },
			new QuestReward { questId = 5, itemId = (int)ITEM_ID.RANDOM_ITEM_TICKET, amount = 1 },
			new QuestReward { questId = 6, itemId = (int)ITEM_ID.GAME_MONEY, amount = 2000 },
			new QuestReward { questId = 7, itemId = (int)ITEM_ID.FREE_RUBY, amount = 5 },
		};
	}
}
