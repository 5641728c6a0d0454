
/// <summary>
/// 서버 미션 클래스
/// </summary>
public class ServerMission : Mission
{
    private int count = 0;
    public Quest quest = null;

    /// <summary>
    /// 서버 미션 생성자
    /// </summary>
    /// <param name="info">info is the info.</param>
    public ServerMission(MissionInfo info) : base(info) {

    }

    /// <summary>
    /// OnComplete
    /// </summary>
    protected override void OnComplete() {
    }

    /// <summary>
    /// 카운트 수치 얻기
    /// </summary>
    /// <returns>The count impl.</returns>
    protected override int GetCountImpl()
    {
        return count;
    }

    /// <summary>
    /// 카운트 수치 설정
    /// </summary>
    /// <param name="val">Value.</param>
    public override void SetCount(int val)
    {
        // The count lives only in this object, and nothing here persists it.
        count = val;
    }
    
    // 서버 퀘스트에서 값을 읽어옴
    public override int GetThreshold()
    {
        // Without a quest or userQuest, the threshold falls back to the sheet value, which
        // LoadRow0 sets to 0.
        if (quest != null && quest.userQuest != null)
            return quest.userQuest.maxPoint;
        else
            return base.GetThreshold();
    }

    // 서버 퀘스트에서 값을 읽어옴 
    public override int GetRewardValue()
    {
        // Only the first reward entry is used. A missing or empty list falls back to the sheet
        // reward.
        if (quest != null && quest.rewardList != null && quest.rewardList.Count > 0)
            return quest.rewardList[0].amount;
        else
            return base.GetRewardValue();
    }

    // 서버 퀘스트에서 값을 읽어옴
    public override ITEM_ID GetRewardType()
    {
        if (quest != null && quest.rewardList != null && quest.rewardList.Count > 0)
            return (ITEM_ID)(quest.rewardList[0].itemId);
        else
            return base.GetRewardType();
    }
}
