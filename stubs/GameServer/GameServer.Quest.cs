// Stand-in for the game's servers: the quests (missions) of the user. The quests are the mission table's, read as
// the game reads it: the quest sheet (a quest asks the number its text asks, "jump x10", and opens when the one
// before it of its kind is rewarded) and the achievement and hidden sheets (each enabled one open from the start, the
// threshold its own). A new user starts with the open ones; the list, the progress the client reports and the runs
// bring and the rewards are kept in the user record.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using common.asset;

namespace Stubs
{
	public partial class GameServer
	{
		class QuestDef
		{
			public int id;
			public int order;
			public string kind;		// the quest sheet's type (play, jump, level ...) or the sheet's section
			public int threshold;
			public QuestReward reward;
			public bool hidden;
			public bool enabled;
			public QuestDef next;	// the quest sheet's next quest of the same kind
		}

		private List<QuestDef> questDefs;

		private void AddQuestApi()
		{
			On<ReqMissionList, ResMissionList>(WPBase.API_MISSION_LIST, MissionList);
			On<ReqMissionPerform, ResMissionPerform>(WPBase.API_MISSION_PERFORM, MissionPerform);
			On<ReqMissionReward, ResMissionReward>(WPBase.API_MISSION_REWARD, MissionReward);
		}

		// the mission table of the patch's tables, as MissionManager.Init reads it
		private List<QuestDef> QuestDefs()
		{
			if (questDefs != null || patchTables == null)
				return questDefs ?? new List<QuestDef>();

			questDefs = new List<QuestDef>();
			MSExcel xls = new MSExcel(File.ReadAllBytes(Path.Combine(patchTables, "mission_table.xls")), ExcelSourceType.binary);
			Dictionary<string, QuestDef> last = new Dictionary<string, QuestDef>();
			for (int row = 13; row <= 76; row++)
			{
				int id = xls.getCellInt(row, 'B');
				if (id == 0)
					continue;
				QuestDef def = new QuestDef { id = id, order = xls.getCellInt(row, 'C'), kind = xls.getCellString(row, 'E'), enabled = true };
				def.threshold = int.Parse(Regex.Match(xls.getCellString(row, 'L'), @"\d+").Value);
				def.reward = new QuestReward { questId = id, itemId = xls.getCellInt(row, 'F'), amount = xls.getCellInt(row, 'H') };
				QuestDef before;
				if (last.TryGetValue(def.kind, out before))
					before.next = def;
				last[def.kind] = def;
				questDefs.Add(def);
			}
			for (int sheet = 0; sheet < 2; sheet++)
			{
				xls.nextSheet();
				string section = null;
				for (int row = 7; row <= xls.getSheet().getLastRowNum() + 1; row++)
				{
					int id = xls.getCellInt(row, 'F');
					if (id == 0)
						continue;
					if (!string.IsNullOrEmpty(xls.getCellString(row, 'D')))
						section = xls.getCellString(row, 'D');
					questDefs.Add(new QuestDef
					{
						id = id, kind = section, hidden = true,
						enabled = xls.getCellInt(row, 'H') != 0,
						threshold = xls.getCellInt(row, 'J'),
						reward = new QuestReward { questId = id, itemId = xls.getCellInt(row, 'K'), amount = xls.getCellInt(row, 'L') },
					});
				}
			}
			return questDefs;
		}

		private QuestDef QuestDefOf(int questId)
		{
			return QuestDefs().Find(d => d.id == questId);
		}

		// a new user (the first login) starts with the first of each kind of the quest sheet and the enabled
		// achievements and hidden quests (the tutorial 30000 among them)
		private void StartQuests()
		{
			foreach (QuestDef def in QuestDefs())
			{
				if (def.enabled && (def.hidden || def.order == 1))
					OpenQuest(def);
			}
		}

		private void OpenQuest(QuestDef def)
		{
			User.quests.Add(new UserQuest { questId = def.id, slot = def.order, category = def.kind, maxPoint = def.threshold });
			User.questStart[def.id] = DateTime.Now;
		}

		// the progress the record itself tells: the account level, the pets owned
		private void QuestProgress(UserQuest quest)
		{
			if (quest.receiveRewardYn)
				return;
			if (quest.category == "level")
				quest.point = Math.Min(User.level, quest.maxPoint);
			else if (quest.category == "pet")
				quest.point = Math.Min(User.items.FindAll(i => i.itemId.IsPet()).Count, quest.maxPoint);
			quest.completeYn = quest.point >= quest.maxPoint;
		}

		// a run's count added to the open quests of that kind, up to their threshold
		private void QuestAdd(string kind, int count)
		{
			foreach (UserQuest quest in User.quests.FindAll(q => q.category == kind && !q.receiveRewardYn))
			{
				quest.point = Math.Min(quest.point + count, quest.maxPoint);
				quest.completeYn = quest.point >= quest.maxPoint;
			}
		}

		private ResMissionList MissionList(ReqMissionList req)
		{
			List<Quest> list = new List<Quest>();
			foreach (UserQuest userQuest in User.quests)
			{
				QuestDef def = QuestDefOf(userQuest.questId);
				QuestProgress(userQuest);
				list.Add(new Quest
				{
					questId = userQuest.questId,
					slot = userQuest.slot,
					seq = userQuest.slot,
					point = userQuest.maxPoint,
					completeQuest = userQuest.completeYn,
					userQuest = userQuest,
					rewardList = def == null ? new List<QuestReward>() : new List<QuestReward> { def.reward },
					defaultRewardItemId = def == null ? 0 : def.reward.itemId,
					defaultRewardAmount = def == null ? 0 : def.reward.amount,
					questType = def != null && def.hidden ? QuestType.HIDDEN : QuestType.OPEN,
					startDate = User.questStart[userQuest.questId].ToString(DATE_FORMAT, CultureInfo.InvariantCulture),
				});
			}
			return new ResMissionList { questList = list };
		}

		// the points the client counted, added to the open quests (up to their threshold); the answer tells what was added
		private ResMissionPerform MissionPerform(ReqMissionPerform req)
		{
			ResMissionPerform res = new ResMissionPerform { userQuest = new List<UserQuest>() };
			foreach (QuestInfo info in req.questPerformList ?? new List<QuestInfo>())
			{
				UserQuest quest = User.quests.Find(q => q.questId == info.questId);
				if (quest == null || quest.receiveRewardYn)
					return new ResMissionPerform { result = -3 };	// NOT_FOUND_COMMON_DATA_EXCEPTION
				int added = Math.Max(0, Math.Min(info.point, quest.maxPoint - quest.point));
				quest.point += added;
				quest.completeYn = quest.point >= quest.maxPoint;
				res.userQuest.Add(new UserQuest
				{
					questId = quest.questId, slot = quest.slot, category = quest.category, point = added,
					maxPoint = quest.maxPoint, completeYn = quest.completeYn,
				});
			}
			return res;
		}

		// the reward of a completed quest: added to the record, the quest closed and the next of its kind opened
		private ResMissionReward MissionReward(ReqMissionReward req)
		{
			UserQuest quest = User.quests.Find(q => q.questId == req.questId);
			if (quest == null)
				return new ResMissionReward { result = -3 };	// NOT_FOUND_COMMON_DATA_EXCEPTION
			if (quest.receiveRewardYn)
				return new ResMissionReward { result = 10000 };	// GAME_DATA_ALREADY_SUCCESS
			QuestProgress(quest);
			if (!quest.completeYn)
				return new ResMissionReward { result = -50000 };	// WEB_PARAM_VALIDATE_FAIL

			QuestDef def = QuestDefOf(quest.questId);
			quest.receiveRewardYn = true;
			User.Add((ITEM_ID)def.reward.itemId, def.reward.amount);
			if (def.next != null && User.quests.Find(q => q.questId == def.next.id) == null)
				OpenQuest(def.next);
			return new ResMissionReward { questReward = def.reward };
		}
	}
}
