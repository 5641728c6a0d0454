// Stand-in for the game's servers: the one user's record they keep (currencies, items, quests, logins).
using System;
using System.Collections.Generic;

namespace Stubs
{
	public partial class UserRecord
	{
		public long memberNo = 1001;
		public string mid = "u_test";	// the LINE test user the LINE plugin stand-in signs in
		public string name = "Tester";
		public string sessionToken = Guid.NewGuid().ToString("N");

		public int gold = 10000;
		public int ruby = 50;
		public int paidRuby = 0;	// bought with cash
		public int energy = UserAccount.MAX_ENERGY;
		public int activePoint = 0;

		public int level = 1;
		public int exp = 0;
		public int bestScore = 0;
		public int weekBestScore = 0;

		// characters, pets and boosters (currencies are the fields above)
		public List<UserItem> items = new List<UserItem>
		{
			new UserItem(ITEM_ID.CONY_DEFAULT) { wearItem = true },
			new UserItem(ITEM_ID.SALLY_DEFAULT) { wearItem = true },
		};

		// quest progress; questId as in the mission table
		public List<UserQuest> quests = new List<UserQuest>();
		public Dictionary<int, DateTime> questStart = new Dictionary<int, DateTime>();

		// logins: null = never logged in
		public DateTime? lastLogin;
		public int loginDays;
		public int weekLoginCount;
		public DateTime? lastLoginReward;
		public DateTime lastFreeItemTime = DateTime.Now.AddDays(-1);
		public bool lineMessageReceive = true;
		// the game started last (/api/game/start), until its end; the in-game events on now
		public string gameToken;
		public List<InGameEvent> inGameEvents = new List<InGameEvent>();

		// what /api/item/eventItemList lists
		public List<HotItem> hotItems = new List<HotItem>();
		public List<FreeExperienceItem> freeExperienceItems = new List<FreeExperienceItem>();
		public List<SlotMachineEvent> slotMachineEvents = new List<SlotMachineEvent>();

		// the gift and LINE messages not yet opened, and the promotions on show
		public List<Message> messages = new List<Message>
		{
			new Message { messageId = 1, messageType = LineMessageType.ADMIN_ITEM_SEND, name = "Chaser", senderId = 0, receiveTime = "2026-12-01 09:00:00", rewardItem = new UserItem(ITEM_ID.BOOSTER_MAGNET) { amount = 2 } },
			new Message { messageId = 2, messageType = LineMessageType.SOCIAL_ITEM_SEND, name = "Friend1", senderId = 2001, receiveTime = "2026-12-01 10:00:00", rewardItem = new UserItem(ITEM_ID.ENERGY) { amount = 1 } },
		};
		public List<Promotion> promotions = new List<Promotion>
		{
			new Promotion
			{
				promotionId = 1, deviceType = "ALL", exposureIdx = 1, useYn = true,
				content = new Dictionary<string, PromotionContent> { { "EN", new PromotionContent { promotionId = 1, locale = "EN", title = "Winter event", imageUrl = PatchManager.CDN_URL_ALPHA + "/promotion/event.png" } } },
			},
		};

		// LINE friends who don't play yet, and the ones invited (mid, day)
		public List<LineFriend> lineFriends = new List<LineFriend>
		{
			new LineFriend { id = 3001, mid = "U0000line1", name = "Line1", sendable = true },
			new LineFriend { id = 3002, mid = "U0000line2", name = "Line2", sendable = true },
		};
		public Dictionary<string, DateTime> invited = new Dictionary<string, DateTime>();

		// friends shown in the ranking beside the user
		public List<RankingData> friends = new List<RankingData>
		{
			Ranker(2001, "U0000friend1", "Friend1", 5, 12000),
			Ranker(2002, "U0000friend2", "Friend2", 2, 3000),
		};

		public static RankingData Ranker(long memberNo, string mid, string name, int level, double score)
		{
			return new RankingData
			{
				id = memberNo, mid = mid, name = name, maxPoint = score,
				profile = new UserProfile { memberNo = memberNo, mid = mid, name = name, level = level, characterItemList = new List<CharacterItem>() },
			};
		}

		public List<UserItem> GetItemList()
		{
			List<UserItem> list = new List<UserItem>
			{
				new UserItem { itemId = ITEM_ID.GAME_MONEY, amount = gold, level = 1 },
				new UserItem { itemId = ITEM_ID.FREE_RUBY, amount = ruby, level = 1 },
				new UserItem { itemId = ITEM_ID.PAID_RUBY, amount = paidRuby, level = 1 },
				new UserItem { itemId = ITEM_ID.ENERGY, amount = energy, level = 1 },
				new UserItem { itemId = ITEM_ID.ACTIVE_POINT, amount = activePoint, level = 1 },
			};
			list.AddRange(items);
			return list;
		}

		public void Add(ITEM_ID itemId, int amount)
		{
			if (itemId == ITEM_ID.GAME_MONEY) gold += amount;
			else if (itemId == ITEM_ID.FREE_RUBY) ruby += amount;
			else if (itemId == ITEM_ID.ENERGY) energy += amount;
			else if (itemId == ITEM_ID.ACTIVE_POINT) activePoint += amount;
			else
			{
				UserItem item = items.Find(i => i.itemId == itemId);
				if (item == null)
				{
					items.Add(new UserItem(itemId) { amount = amount });
				}
				else
				{
					item.amount += amount;
				}
			}
		}
	}
}
