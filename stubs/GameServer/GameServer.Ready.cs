// Stand-in for the game's servers: the API paths of the ready panel and the stores' level-up and selection
// (item level up of boosters, characters and pets; wearing a character or pet), answered from the request, the
// user record and the prices of the item table (005_Assets/Tables/item_table.xls, as the patch serves it).
using System.Collections.Generic;
using System.IO;
using common.asset;

namespace Stubs
{
	public partial class GameServer
	{
		const int LEVEL_UP_INVALID = -30011;		// ErrorIndex.ITEM_LEVEL_UP_INVAILD
		const int WEAR_FAIL = -30012;		// ErrorIndex.ITEM_WEAR_FAIL

		// the gold of each level (index: the level before it) of the upgrade items (levels 1..20) and the
		// characters and pets (1..10), by item id
		private Dictionary<ITEM_ID, int[]> upgradePrices;

		// the lobby screen's paths: these and the ranking's (GameServer.Ranking.cs)
		private void AddLobbyScreenApi()
		{
			AddRankingApi();
			On<ReqItemLevelUp, ResItemLevelUp>(WPBase.API_ITEM_LEVEL_UP, ItemLevelUp);
			On<ReqWearItem, ResWearItem>(WPBase.API_WEAR_ITEM, WearItem);
		}

		// one level up of an upgrade item, character or pet the user has, for the table's gold of that level
		private ResItemLevelUp ItemLevelUp(ReqItemLevelUp req)
		{
			ITEM_ID id = (ITEM_ID)req.itemId;
			int[] prices;
			if (!UpgradePrices().TryGetValue(id, out prices))
				return new ResItemLevelUp { result = LEVEL_UP_INVALID };
			UserItem item = User.items.Find(i => i.itemId == id);
			if (item == null && !id.IsLevelUp())
				return new ResItemLevelUp { result = LEVEL_UP_INVALID };
			int level = item == null ? 0 : item.level;
			if (level >= prices.Length)
				return new ResItemLevelUp { result = LEVEL_UP_INVALID };
			int price = prices[level];
			if (User.gold < price)
			{
				Log("  " + id + " level " + (level + 1) + " costs " + price + ", the user has " + User.gold);
				return new ResItemLevelUp { result = ITEM_INSUFFICIENT_GAME_MONEY };
			}
			User.gold -= price;
			if (item == null)
				User.items.Add(item = new UserItem(id) { amount = 0 });
			item.level = level + 1;
			Log("  " + id + " to level " + item.level + " for " + price + " gold, " + User.gold + " left");
			return new ResItemLevelUp { itemList = User.GetItemList().ToArray() };
		}

		// puts on the listed characters or pets the user has and takes off the others listed
		private ResWearItem WearItem(ReqWearItem req)
		{
			foreach (int on in req.wearItemIdList)
			{
				if (User.items.Find(i => (int)i.itemId == on) == null)
					return new ResWearItem { result = WEAR_FAIL };
			}
			foreach (UserItem item in User.items)
			{
				if (req.takeItemOffList.Contains((int)item.itemId))
					item.wearItem = false;
				if (req.wearItemIdList.Contains((int)item.itemId))
					item.wearItem = true;
			}
			Log("  wearing " + string.Join(", ", req.wearItemIdList) + ", off " + string.Join(", ", req.takeItemOffList));
			return new ResWearItem { itemList = User.GetItemList() };
		}

		// the item table's upgrade sheet (each item's cost column, rows 7..26) and its character sheet (from row
		// 18: item id in B, then after the hp in M and the four skills, ten upgrade prices)
		private Dictionary<ITEM_ID, int[]> UpgradePrices()
		{
			if (upgradePrices != null)
				return upgradePrices;
			Dictionary<ITEM_ID, int[]> prices = new Dictionary<ITEM_ID, int[]>();
			MSExcel xls = new MSExcel(File.ReadAllBytes(Path.Combine(patchTables, "item_table.xls")), ExcelSourceType.binary);
			xls.setSheet(1);
			foreach (char col in new[] { 'C', 'E', 'G' })
			{
				int[] cost = new int[LevelUpItemInfo.MAX_LEVEL];
				for (int i = 0; i < cost.Length; i++)
					cost[i] = xls.getCellInt(i + 7, (char)(col + 1));
				prices[xls.getCellEnum<ITEM_ID>(5, col)] = cost;
			}
			xls.setSheet(3);
			for (int row = 18; row <= xls.getSheet().getLastRowNum() + 1; row++)
			{
				ITEM_ID id = (ITEM_ID)xls.getCellInt(row, 'B');
				xls.getCellInt(row, 'M');
				for (int skip = 0; skip < 2 * (1 + PetInfo.MAX_LEVEL) + 2 * 2; skip++)
					xls.getNextCellString();
				int[] cost = new int[PetInfo.MAX_LEVEL];
				for (int i = 0; i < cost.Length; i++)
					cost[i] = xls.getNextCellInt();
				prices[id] = cost;
			}
			return upgradePrices = prices;
		}
	}
}
