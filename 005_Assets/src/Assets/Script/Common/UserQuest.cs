/// <summary>
/// Field-only record of one quest entry: slot, category, id, points and two flags.
/// </summary>
public class UserQuest
{
    public int slot;
    public string category;
    public bool completeYn;
    public int questId;
    public int point;
    public int maxPoint;
    public bool receiveRewardYn;
}
