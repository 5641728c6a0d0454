/*
 * Mission response with a list of user quest states and a list of user items.
 */
using System.Collections.Generic;

public class ResMissionByRuby : ResBase 
{
    public List<UserQuest> userQuest;
    public List<UserItem> itemList; 
}
