/*
 * Response listing the UserItem entries the server reports as enabled after a WPEnableItem
 * request.
 */
using System.Collections.Generic;

public class ResEnableItem : ResBase
{
	public	List<UserItem>			enabledItemList;
}
