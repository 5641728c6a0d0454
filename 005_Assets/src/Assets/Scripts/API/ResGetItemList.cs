/*
 * Response holding the user's item list as UserItem entries.
 */
using System.Collections.Generic;

public class ResGetItemList : ResBase
{
	public	List<UserItem>	itemList;
}
