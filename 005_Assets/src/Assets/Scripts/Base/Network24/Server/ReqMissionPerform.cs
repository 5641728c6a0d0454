/*
 * Request body carrying a list of quest ids with their point values, as QuestInfo entries.
 */
using System.Collections.Generic;

public class ReqMissionPerform  : ReqBase
{
	public List<QuestInfo> questPerformList;
}
