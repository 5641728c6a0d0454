/*
 * Serializable response carrying the list of user items returned by the server.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class ResAcceptRequestSocialItem : ResBase
{
	public List<UserItem> itemList;
}
