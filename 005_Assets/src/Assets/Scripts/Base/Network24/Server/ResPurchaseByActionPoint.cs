/// <summary>
/// Purchase response returning an array of user items.
/// </summary>
public class ResPurchaseByActionPoint  : ResBase 
{
    public UserItem[] itemList;
}
