/*
 * Quest id and point pairs sent by ReqMissionPerform, and the response carrying the resulting user
 * quest states.
 */
using System.Collections.Generic;

public class QuestInfo
{
    public int point;
    public int questId;

    public QuestInfo()
    { }

    public QuestInfo(int questId, int point)
    {
        this.questId = questId;
        this.point = point;
    }
}

public class ResMissionPerform : ResBase 
{
    public List<UserQuest> userQuest;
}
