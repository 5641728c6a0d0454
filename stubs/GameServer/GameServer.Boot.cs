// Stand-in for the game's servers: the API paths the boot calls (login, login reward, game data and ranking,
// item list, event items; the quest list is GameServer.Quest's), answered from the request and the user record.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Stubs
{
	public partial class GameServer
	{
		const string DATE_FORMAT = "yyyy-MM-dd HH:mm:ss";

		private void AddBootApi()
		{
			On<ReqLogin, ResLogin>(WPBase.API_LOGIN, Login);
			On<ReqLoginReward, ResLoginReward>(WPBase.API_LOGIN_REWARD, LoginReward);
			On<ReqGetGameDataNRanking, ResGetGameDataNRanking>(WPBase.API_GAME_DATA_AND_RANKING, GameDataAndRanking);
			On<ReqGetItemList, ResGetItemList>(WPBase.API_GET_ITEM_LIST, req => new ResGetItemList { itemList = User.GetItemList() });
			On<ReqEventItemList, ResEventItemList>(WPBase.API_EVENT_ITEM_LIST, req => new ResEventItemList
			{
				hotItemList = User.hotItems,
				freeExperienceItemList = User.freeExperienceItems,
				slotMachineEventList = User.slotMachineEvents,
			});
		}

		private ResLogin Login(ReqLogin req)
		{
			// the LINE one-time notice (encrypted user info) must come with the login
			if (string.IsNullOrEmpty(req.key) && req.memberNo == 0)
			{
				return new ResLogin { result = -20006 };	// LINE_PLATFORM_USER_VERIFY_FAIL
			}
			// the development login by member number (the cheat scene's): the record is that member's
			if (string.IsNullOrEmpty(req.key))
			{
				User.memberNo = req.memberNo;
			}

			DateTime now = DateTime.Now;
			DateTime? last = User.lastLogin;
			bool firstToday = last == null || last.Value.Date != now.Date;
			bool weekFirst = last == null || WeekStart(last.Value) != WeekStart(now);
			if (firstToday)
			{
				User.loginDays = (last != null && last.Value.Date == now.Date.AddDays(-1)) ? User.loginDays + 1 : 1;
				User.weekLoginCount = weekFirst ? 1 : User.weekLoginCount + 1;
			}
			if (weekFirst && last != null)
				NewWeek();
			if (last == null)
				StartQuests();
			User.lastLogin = now;
			User.sessionToken = Guid.NewGuid().ToString("N");

			return new ResLogin
			{
				sessionToken = User.sessionToken,
				memberNo = User.memberNo,
				mid = User.mid,
				lastLoginDate = (last ?? now).ToString(DATE_FORMAT, CultureInfo.InvariantCulture),
				firstLoginToday = firstToday,
				continuousPresent = User.loginDays,
				weekFirstLogin = weekFirst,
				lineMessageReceive = User.lineMessageReceive,
				lastFreeItemTime = User.lastFreeItemTime.ToString(DATE_FORMAT, CultureInfo.InvariantCulture),
				userCooltimeItemList = new UserCooltimeItemResponse[0],
				serverCurrentTime = now.ToString(DATE_FORMAT, CultureInfo.InvariantCulture),
				weekLoginCount = User.weekLoginCount,
				cooltimeSecond = User.energy < UserAccount.MAX_ENERGY ? Math.Max(0, UserAccount.ENERGY_COOL_TIME - (int)(now - User.lastFreeItemTime).TotalSeconds) : 0,
			};
		}

		// the week's login rewards (questId = day of the week's logins, 1..7); today's is given once a day
		private ResLoginReward LoginReward(ReqLoginReward req)
		{
			DateTime today = DateTime.Now.Date;
			if (User.lastLoginReward != today)
			{
				User.lastLoginReward = today;
				QuestReward reward = User.weekLoginRewards.Find(r => r.questId == User.weekLoginCount);
				if (reward != null)
				{
					User.Add((ITEM_ID)reward.itemId, reward.amount);
					Log("  login day " + reward.questId + " of the week: " + (ITEM_ID)reward.itemId + " x" + reward.amount);
				}
			}
			return new ResLoginReward { questReward = User.weekLoginRewards };
		}

		private ResGetGameDataNRanking GameDataAndRanking(ReqGetGameDataNRanking req)
		{
			List<RankingData> ranking = new List<RankingData>(User.friends);
			ranking.Add(UserRecord.Ranker(User.memberNo, User.mid, User.name, User.level, User.weekBestScore));
			RankingRows(ranking);
			ranking.Sort((a, b) => b.maxPoint.CompareTo(a.maxPoint));
			for (int i = 0; i < ranking.Count; i++)
			{
				ranking[i].rank = i + 1;
			}

			DateTime now = DateTime.Now;
			return new ResGetGameDataNRanking
			{
				level = User.level,
				exp = User.exp,
				weekBestScore = User.weekBestScore,
				maxPoint = User.bestScore,
				prizeList = new PrizeData[0],
				nextLevelExp = LevelExp()[Math.Min(User.level, LevelExp().Length) - 1],
				prevLevelExp = User.level > 1 ? LevelExp()[Math.Min(User.level, LevelExp().Length) - 2] : 0,
				rankingList = ranking.ToArray(),
				rankingResetRemainTime = (int)(WeekStart(now).AddDays(7) - now).TotalHours,	// hours, as RankingPanel reads it
			};
		}

		// Monday 00:00 of the date's week
		private static DateTime WeekStart(DateTime date)
		{
			return date.Date.AddDays(-(((int)date.DayOfWeek + 6) % 7));
		}
	}
}
