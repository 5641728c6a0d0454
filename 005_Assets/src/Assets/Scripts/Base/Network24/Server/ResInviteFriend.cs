/*
 * Invite response listing the items granted as rewards.
 */
using System.Collections.Generic;

public class ResInviteFriend : ResBase
{
	public List<UserItem> rewardList;
}
