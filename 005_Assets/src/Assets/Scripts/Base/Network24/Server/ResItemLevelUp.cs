/// <summary>
/// Level-up response returning an array of user items.
/// </summary>
public class ResItemLevelUp  : ResBase 
{
    public UserItem[] itemList;
}
