// Stand-in for the game's servers: the paths the developer tools call: the development server's /admin/initUser
// (the Lobby's reset button), which starts the user's record over as a new user's, the same member; and the
// energy's cool time (the currency panel asks while energy is short), answered from the user record. And the test
// patcher's sprite patch, a file on its developer's drive (c:/svn/bg.asset): a bundle of the sprite collection bg.
using System;
using System.Collections.Generic;

namespace Stubs
{
	public partial class GameServer
	{
		private void AddToolsApi()
		{
			On<ReqInitUser, ResInitUser>("/admin/initUser", req =>
			{
				UserRecord fresh = new UserRecord();
				fresh.memberNo = User.memberNo;
				fresh.mid = User.mid;
				fresh.name = User.name;
				fresh.sessionToken = User.sessionToken;
				User = fresh;
				return new ResInitUser();
			});
			On<ReqIncreaseCooltimeItem, ResIncreaseCooltimeItem>(WPBase.API_INCREASE_COOLTIME_ITEM, IncreaseCooltimeItem);
			Cdn["svn/bg.asset"] = Zip(new Dictionary<string, byte[]> { { "bg.prefab", CollectionPrefab("bg", new List<string> { "bg_s" }) } });
		}

		// one energy for each full cool time since the last free one, up to the maximum; the seconds left to the next
		private ResIncreaseCooltimeItem IncreaseCooltimeItem(ReqIncreaseCooltimeItem req)
		{
			DateTime now = DateTime.Now;
			int added = 0;
			if (User.energy >= UserAccount.MAX_ENERGY)
			{
				User.lastFreeItemTime = now;
			}
			while (User.energy < UserAccount.MAX_ENERGY && (now - User.lastFreeItemTime).TotalSeconds >= UserAccount.ENERGY_COOL_TIME)
			{
				User.energy++;
				added++;
				User.lastFreeItemTime = User.lastFreeItemTime.AddSeconds(UserAccount.ENERGY_COOL_TIME);
			}
			if (added > 0)
				Log("  energy +" + added + " after the cool time, " + User.energy + " held");
			int left = User.energy < UserAccount.MAX_ENERGY ? UserAccount.ENERGY_COOL_TIME - (int)(now - User.lastFreeItemTime).TotalSeconds : 0;
			return new ResIncreaseCooltimeItem { itemList = User.GetItemList().ToArray(), changeAmount = added, cooltimeSecond = left };
		}
	}
}
