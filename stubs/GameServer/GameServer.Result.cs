// Stand-in for the game's servers: the API paths of a run's end (the game data update with the run's score, exp
// and gold, checked against the run's game token, its counts added to the quests) and the LINE timeline share,
// answered from the request and the user record.
using System;
using System.Collections.Generic;
using System.IO;
using common.asset;

namespace Stubs
{
	public partial class GameServer
	{
		// the timeline posts shared so far
		public readonly List<ReqSendTimeline> Timeline = new List<ReqSendTimeline>();

		// the exp each level ends at, from the item table's exp sheet (level, exp, bonus)
		private int[] levelExp;

		private void AddResultApi()
		{
			On<ReqGameDataUpdate, ResGameDataUpdate>(WPBase.API_GAME_DATA_UPDATE, GameDataUpdate);
			On<ReqSendTimeline, ResSendTimeline>(WPBase.API_SEND_TIMELINE, SendTimeline);
		}

		// the run's record: a token of /api/game/start used once; score, exp and gold added; level from exp; the
		// friends' ranking of the week's best before and after; 1 ruby for each level reached; the run's counts and one
		// play added to the open quests of their kind
		private ResGameDataUpdate GameDataUpdate(ReqGameDataUpdate req)
		{
			if (string.IsNullOrEmpty(req.gameToken) || req.gameToken != User.gameToken)
			{
				Log("  game data update refused: game token " + req.gameToken + " is not the game's");
				return new ResGameDataUpdate { result = VALIDATE_GAME_TOKEN_FAIL };
			}
			User.gameToken = null;

			int preRanking = Ranking(User.weekBestScore);
			int oldLevel = User.level;
			User.exp += req.exp;
			User.level = Level(User.exp);
			User.bestScore = Math.Max(User.bestScore, req.score);
			User.weekBestScore = Math.Max(User.weekBestScore, req.score);
			if (req.acquireItemList != null)
			{
				foreach (ItemShortData item in req.acquireItemList)
				{
					User.Add((ITEM_ID)item.itemId, item.amount);
				}
			}

			QuestAdd("play", 1);
			QuestAdd("jump", req.oneJumpCount + req.twoJumpCount);
			QuestAdd("stomp", req.hitCount);
			QuestAdd("checkpoint", req.checkPointCount);
			QuestAdd("bonus", req.bonusTimeBoxCount);

			List<LevelReward> rewards = new List<LevelReward>();
			for (int level = oldLevel + 1; level <= User.level; level++)
			{
				LevelReward reward = new LevelReward { level = level, itemId = ITEM_ID.FREE_RUBY, amount = 1 };
				User.Add(reward.itemId, reward.amount);
				rewards.Add(reward);
			}

			int postRanking = Ranking(User.weekBestScore);
			Log("  game data update: score " + req.score + " (best " + User.bestScore + "), exp +" + req.exp + " (level " + User.level
				+ "), gold " + User.gold + ", rank " + preRanking + " -> " + postRanking);
			return new ResGameDataUpdate
			{
				exp = User.exp,
				level = User.level,
				bestScore = User.bestScore,
				weekBestScore = User.weekBestScore,
				itemList = User.GetItemList().ToArray(),
				levelUped = User.level != oldLevel,
				levelUpCharacterItem = new UserItem[0],
				levelRewardList = rewards.ToArray(),
				preRanking = preRanking,
				postRanking = postRanking,
			};
		}

		// the user's place among the friends with this week's best
		private int Ranking(int weekBestScore)
		{
			return User.friends.FindAll(f => f.maxPoint > weekBestScore).Count + 1;
		}

		// the level whose end the exp has not reached yet (the last one at most)
		private int Level(int exp)
		{
			int[] ends = LevelExp();
			int level = 1;
			while (level < ends.Length && exp >= ends[level - 1])
			{
				level++;
			}
			return level;
		}

		// the exp at the end of each level, levelExp[level - 1]
		private int[] LevelExp()
		{
			if (levelExp == null)
			{
				MSExcel xls = new MSExcel(File.ReadAllBytes(Path.Combine(patchTables, "item_table.xls")), ExcelSourceType.binary);
				xls.setSheet(5);
				List<int> ends = new List<int>();
				for (int row = 2; xls.getCellInt(row, 'A') > 0; row++)
				{
					ends.Add(xls.getCellInt(row, 'B'));
				}
				levelExp = ends.ToArray();
			}
			return levelExp;
		}

		private ResSendTimeline SendTimeline(ReqSendTimeline req)
		{
			Timeline.Add(req);
			Log("  timeline: template " + req.templateId + ", " + req.obj);
			return new ResSendTimeline
			{
				timestamp = DateTimeOffset.Now.ToUnixTimeMilliseconds().ToString(),
				messageId = Guid.NewGuid().ToString("N"),
				failed = new List<string>(),
				version = 1,
			};
		}
	}
}
