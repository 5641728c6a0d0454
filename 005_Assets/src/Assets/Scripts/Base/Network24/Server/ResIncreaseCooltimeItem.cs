/// <summary>
/// Cooltime response with a user item array, a change amount and a cooltime in seconds.
/// </summary>
public class ResIncreaseCooltimeItem : ResBase 
{
    public UserItem[] itemList;
    public int changeAmount;
    public int cooltimeSecond;
}
