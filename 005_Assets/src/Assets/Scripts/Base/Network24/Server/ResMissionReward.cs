/// <summary>
/// A single reward of an item amount for a quest, and the claim response that carries one.
/// </summary>
public class QuestReward
{
    public int itemId;
    public int amount;
    public int questId;
}

public class ResMissionReward : ResBase
{
    public QuestReward questReward;
}
