/*
 * Login-reward response listing the granted QuestReward entries.
 */
using System.Collections.Generic;

public class ResLoginReward : ResBase 
{
	public List<QuestReward> questReward;
}
