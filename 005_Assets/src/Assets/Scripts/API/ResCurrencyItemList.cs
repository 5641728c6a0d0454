/// <summary>
/// Response for the currency item list, giving the entries as a UserItem array.
/// </summary>
public class ResCurrencyItemList : ResBase
{
	public	UserItem[]	itemList;
}
