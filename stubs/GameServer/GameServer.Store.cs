// Stand-in for the game's servers: the store's API paths (characters bought with gold or ruby, pets with ruby, gold
// and energy with ruby, the pet gacha and the gift box's slot machine, ruby bought with cash through a reserved
// order and its confirm, the currency list), priced from the item table the CDN serves and answered from the user
// record; the error result the client checks where the user can't pay.
using System;
using System.Collections.Generic;
using System.IO;
using common.asset;

namespace Stubs
{
	public partial class GameServer
	{
		const int INSUFFICIENT_RUBY = -30000;		// ITEM_INSUFFICIENT_RUBY
		const int INVALID_PURCHASE = -30009;		// ITEM_INVALID_PURCHASE_REQUEST
		const int INSUFFICIENT_GACHA_ITEM = -60004;	// INSUFFICIENT_FREE_GACHA_ITEM
		const int INVALID_SLOT_TYPE = -70002;		// EVENT_INVALIDATE_SLOT_TYPE
		const int NOT_ENOUGH_TO_RUN_SLOT = -70006;	// EVENT_NOT_ENOUGH_ITEM_TO_RUN_SLOTMACHINE

		// a product of the item table: what it gives and its price
		class Product
		{
			public ITEM_ID itemId;
			public int amount = 1;
			public int gold;
			public int ruby;
			public double cash;
		}

		private Dictionary<string, Product> products;
		private int rubySummon;
		private int coinSummon;
		private readonly Dictionary<string, string> orders = new Dictionary<string, string>();
		private readonly Random draw = new Random();

		private void AddStoreApi()
		{
			On<ReqPurchaseByGameMoney, ResPurchaseByGameMoney>(WPBase.API_PURCHASE_WITH_GOLD, PurchaseByGameMoney);
			On<ReqPurchaseByRuby, ResPurchaseByRuby>(WPBase.API_PURCHASE_WITH_RUBY, PurchaseByRuby);
			On<ReqGachaRun, ResGachaRun>(WPBase.API_GACHA_RUN, GachaRun);
			On<ReqRubyGachaRun, ResRubyGachaRun>(WPBase.API_RUBY_GACHA_RUN, RubyGachaRun);
			On<ReqCurrencyItemList, ResCurrencyItemList>(WPBase.API_CURRENCY_ITEM_LIST, req => new ResCurrencyItemList
			{
				itemList = new UserItem[]
				{
					new UserItem { itemId = ITEM_ID.PAID_RUBY, amount = User.paidRuby, level = 1 },
					new UserItem { itemId = ITEM_ID.FREE_RUBY, amount = User.ruby, level = 1, freeItem = true },
					new UserItem { itemId = ITEM_ID.GAME_MONEY, amount = User.gold, level = 1, freeItem = true },
					new UserItem { itemId = ITEM_ID.ENERGY, amount = User.energy, level = 1, freeItem = true },
				},
			});
			On<ReqPurchaseReserve, ResPurchaseReserve>(WPBase.API_PURCHASE_RESERVE, Reserve);
			On<ReqConfirm, ResConfirm>(WPBase.API_CONFIRM, Confirm);
		}

		// The products of the item table (as GameData reads it): the cash, gold and energy shop rows, the characters
		// and pets by product id (also with the RUBY and GOLD endings the client adds), the summon prices.
		private Dictionary<string, Product> Products()
		{
			if (products == null)
			{
				products = new Dictionary<string, Product>();
				MSExcel xls = new MSExcel(File.ReadAllBytes(Path.Combine(patchTables, "item_table.xls")), ExcelSourceType.binary);
				xls.setSheet(0);
				AddShopRows(xls, 5, 9, ITEM_ID.PAID_RUBY, true);
				AddShopRows(xls, 12, 16, ITEM_ID.GAME_MONEY, false);
				AddShopRows(xls, 19, 20, ITEM_ID.ENERGY, false);
				xls.setSheet(3);
				for (int row = 18; row <= xls.getSheet().getLastRowNum() + 1; row++)
				{
					string id = xls.getCellString(row, 'C');
					xls.getNextCellString();
					if (!xls.getNextCellBool())
						continue;
					Product p = new Product { itemId = (ITEM_ID)xls.getCellInt(row, 'B'), gold = xls.getCellInt(row, 'K'), ruby = xls.getCellInt(row, 'L') };
					products[id] = products[id + "RUBY"] = products[id + "GOLD"] = p;
				}
				xls.setSheet(4);
				rubySummon = xls.getCellInt(2, 'C');
				coinSummon = xls.getCellInt(3, 'C');
			}
			return products;
		}

		private Product FindProduct(string productId)
		{
			Product product;
			return productId != null && Products().TryGetValue(productId, out product) ? product : null;
		}

		private void AddShopRows(MSExcel xls, int from, int to, ITEM_ID itemId, bool cash)
		{
			for (int row = from; row <= to; row++)
			{
				double price = xls.getCellDouble(row, 'D');
				int amount = (int)(xls.getCellInt(row, 'F') * (1.0 + xls.getCellDouble(row, 'H') + xls.getCellDouble(row, 'I')));
				Product p = new Product { itemId = itemId, amount = amount, cash = cash ? price : 0, ruby = cash ? 0 : (int)price };
				products[xls.getCellString(row, 'C')] = p;
			}
		}

		// a character or pet, new at level 1, or a currency or item added
		private void Give(ITEM_ID itemId, int amount)
		{
			if (itemId.IsChar() || itemId.IsPet())
			{
				if (User.items.Find(i => i.itemId == itemId) == null)
					User.items.Add(new UserItem(itemId));
			}
			else
				User.Add(itemId, amount);
		}

		// free ruby first, then paid
		private bool SpendRuby(int price)
		{
			if (User.ruby + User.paidRuby < price)
				return false;
			int free = Math.Min(User.ruby, price);
			User.ruby -= free;
			User.paidRuby -= price - free;
			return true;
		}

		private bool SpendItem(ITEM_ID itemId)
		{
			UserItem item = User.items.Find(i => i.itemId == itemId);
			if (item == null || item.amount <= 0)
				return false;
			item.amount--;
			return true;
		}

		private ResPurchaseByGameMoney PurchaseByGameMoney(ReqPurchaseByGameMoney req)
		{
			int total = 0;
			foreach (ProductItemData data in req.productList)
			{
				Product p = FindProduct(data.productId);
				if (p == null || !(p.itemId.IsChar() || p.itemId.IsPet()))
					return new ResPurchaseByGameMoney { result = ITEM_PRODUCT_CANNOT_FOUND };
				total += p.gold * data.amount;
			}
			if (User.gold < total)
			{
				Log("  " + total + " gold asked, the user has " + User.gold);
				return new ResPurchaseByGameMoney { result = ITEM_INSUFFICIENT_GAME_MONEY };
			}
			User.gold -= total;
			foreach (ProductItemData data in req.productList)
			{
				Product p = FindProduct(data.productId);
				Give(p.itemId, p.amount * data.amount);
				Log("  " + p.itemId + " x" + p.amount * data.amount + " bought with gold, " + User.gold + " gold left");
			}
			return new ResPurchaseByGameMoney { itemList = User.GetItemList().ToArray() };
		}

		private ResPurchaseByRuby PurchaseByRuby(ReqPurchaseByRuby req)
		{
			Product p = FindProduct(req.productNo);
			if (p == null || p.ruby <= 0)
				return new ResPurchaseByRuby { result = ITEM_PRODUCT_CANNOT_FOUND };
			if (!SpendRuby(p.ruby))
			{
				Log("  " + p.ruby + " ruby asked, the user has " + (User.ruby + User.paidRuby));
				return new ResPurchaseByRuby { result = INSUFFICIENT_RUBY };
			}
			Give(p.itemId, p.amount);
			Log("  " + p.itemId + " x" + p.amount + " bought for " + p.ruby + " ruby, " + (User.ruby + User.paidRuby) + " ruby left");
			return new ResPurchaseByRuby { itemList = User.GetItemList(), rubyCnt = User.ruby + User.paidRuby };
		}

		// The coin gacha (gold or a coin summon ticket) and the gift box's social slot (100 active points)
		private ResGachaRun GachaRun(ReqGachaRun req)
		{
			Products();	// the summon prices
			SlotMachineType slot = req.slotType;
			if (slot == SlotMachineType.SLOT_CHASER_GOLD && User.gold < coinSummon)
				return new ResGachaRun { result = ITEM_INSUFFICIENT_GAME_MONEY };
			if (slot == SlotMachineType.SLOT_CHASER_GOLD_BY_TICKET && !SpendItem(ITEM_ID.GAME_MONEY_SLOT_TICKET))
				return new ResGachaRun { result = INSUFFICIENT_GACHA_ITEM };
			if (slot == SlotMachineType.SLOT_CHASER_SOCIAL_ITEM && User.activePoint < GameData.GIFT_POINT)
				return new ResGachaRun { result = NOT_ENOUGH_TO_RUN_SLOT };
			if (slot != SlotMachineType.SLOT_CHASER_GOLD && slot != SlotMachineType.SLOT_CHASER_GOLD_BY_TICKET && slot != SlotMachineType.SLOT_CHASER_SOCIAL_ITEM)
				return new ResGachaRun { result = INVALID_SLOT_TYPE };

			if (slot == SlotMachineType.SLOT_CHASER_GOLD)
				User.gold -= coinSummon;
			if (slot == SlotMachineType.SLOT_CHASER_SOCIAL_ITEM)
				User.activePoint -= GameData.GIFT_POINT;
			SlotMachineResultType result = Draw(slot == SlotMachineType.SLOT_CHASER_SOCIAL_ITEM ? "SLOT_CHASER_SOCIAL_ITEM_" : "SLOT_CHASER_GOLD_SALLY_");
			GiveResult(result, 4000);
			Log("  " + slot + " drew " + result + ", " + User.gold + " gold, " + User.activePoint + " active points left");
			return new ResGachaRun { resultType = result, slotType = slot, itemList = User.GetItemList() };
		}

		// The ruby gacha: a ruby summon ticket, else the ruby summon price
		private ResRubyGachaRun RubyGachaRun(ReqRubyGachaRun req)
		{
			Products();	// the summon prices
			if (req.slotType != SlotMachineType.SLOT_CHASER_RUBY)
				return new ResRubyGachaRun { result = INVALID_SLOT_TYPE };
			if (!SpendItem(ITEM_ID.SLOT_RUBY_20) && !SpendRuby(rubySummon))
				return new ResRubyGachaRun { result = INSUFFICIENT_RUBY };
			SlotMachineResultType result = Draw("SLOT_CHASER_RUBY_SALLY_");
			GiveResult(result, 12000);
			Log("  " + req.slotType + " drew " + result + ", " + (User.ruby + User.paidRuby) + " ruby left");
			return new ResRubyGachaRun { resultType = result, slotType = req.slotType, itemList = User.GetItemList() };
		}

		// One of the slot's results, of the pets the item table has (and the other items the slot gives)
		private SlotMachineResultType Draw(string slotPrefix)
		{
			List<SlotMachineResultType> results = new List<SlotMachineResultType>();
			foreach (SlotMachineResultType type in Enum.GetValues(typeof(SlotMachineResultType)))
			{
				ITEM_ID itemId = type.ToItemId();
				bool known = !itemId.IsPet() || new List<Product>(products.Values).Exists(p => p.itemId == itemId);
				if (type.ToString().StartsWith(slotPrefix) && itemId != ITEM_ID.NONE && known)
					results.Add(type);
			}
			return results[draw.Next(results.Count)];
		}

		// A pet drawn again goes up a level; at the top level it gives its gold instead
		private void GiveResult(SlotMachineResultType result, int maxLevelGold)
		{
			ITEM_ID itemId = result.ToItemId();
			UserItem pet = itemId.IsPet() ? User.items.Find(i => i.itemId == itemId) : null;
			if (pet == null)
				Give(itemId, result.GetCount());
			else if (pet.level < PetInfo.MAX_LEVEL)
				pet.level++;
			else
				User.gold += maxLevelGold;
		}

		// An order for ruby bought with cash; LINE billing is asked next, and confirm adds the ruby once it is paid
		private ResPurchaseReserve Reserve(ReqPurchaseReserve req)
		{
			Product p = FindProduct(req.productId);
			if (p == null || p.cash <= 0)
				return new ResPurchaseReserve { result = ITEM_PRODUCT_CANNOT_FOUND };
			string orderId = Guid.NewGuid().ToString("N");
			orders[orderId] = req.productId;
			Log("  order " + orderId + " for " + req.productId);
			return new ResPurchaseReserve { orderId = orderId };
		}

		private ResConfirm Confirm(ReqConfirm req)
		{
			string productId;
			if (req.orderId == null || !orders.TryGetValue(req.orderId, out productId) || productId != req.productId)
				return new ResConfirm { result = INVALID_PURCHASE };
			orders.Remove(req.orderId);
			User.paidRuby += FindProduct(productId).amount;
			Log("  order " + req.orderId + " paid: " + User.paidRuby + " paid ruby");
			return new ResConfirm { status = "OK" };
		}
	}
}
