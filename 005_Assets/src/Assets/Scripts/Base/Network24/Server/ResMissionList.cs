/*
 * Mission-list response; each Quest carries its schedule as start and end date strings, its
 * category and type, the user's progress in userQuest, its rewards, and a config string that is
 * not parsed here.
 */
using System.Collections.Generic;

public class ResMissionList : ResBase 
{
    public List<Quest> questList;
}

public class Quest
{
    public int slot;
    public string startDate;
    public string endDate;
    public QuestCategory questCategory;
    public UserQuest userQuest;
    public int questId;
    public List<QuestReward> rewardList;
    public int point;
    public int defaultRewardItemId;
    public int defaultRewardAmount;
    public bool completeQuest;
    public string config;
    public int seq;
    public int questGroup;
    public string questName;
    public QuestType questType;
}
