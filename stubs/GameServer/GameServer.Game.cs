// Stand-in for the game's servers: the API paths of a game's start (energy spent, the listed boosters bought with
// gold, the random-item slot run, a game token for the game's end; the boosters used taken from the user's items),
// answered from the request and the user record. Prices are the item table's, the catalogue client and server share.
using System;
using System.Collections.Generic;

namespace Stubs
{
	public partial class GameServer
	{
		const int ITEM_INSUFFICIENT_ITEM = -30001;
		const int ITEM_HEART_COUNT_IS_EMPTY = -30005;
		const int ITEM_PRODUCT_CANNOT_FOUND = -30006;
		const int ITEM_INSUFFICIENT_GAME_MONEY = -30007;
		const int VALIDATE_GAME_TOKEN_FAIL = -60016;

		// what the random-item slot can give (the boosters BoosterSlot.RANDOM_BOOSTERS names)
		static readonly SlotMachineResultType[] RANDOM_EFFECTS =
		{
			SlotMachineResultType.SLOT_CHASER_RANDOM_EFFECT_DOUBLE_GOLD,
			SlotMachineResultType.SLOT_CHASER_RANDOM_EFFECT_DOUBLE_STAR,
			SlotMachineResultType.SLOT_CHASER_RANDOM_EFFECT_CANDY_POINT_UP,
			SlotMachineResultType.SLOT_CHASER_RANDOM_EFFECT_DEFENCE_UP,
			SlotMachineResultType.SLOT_CHASER_RANDOM_EFFECT_LAST_SPURT,
			SlotMachineResultType.SLOT_CHASER_RANDOM_EFFECT_MAGNET,
		};

		private readonly Random slotRandom = new Random();

		private void AddGameApi()
		{
			On<ReqGameStart, ResGameStart>(WPBase.API_GAME_START, GameStart);
			On<ReqEnableItem, ResEnableItem>(WPBase.API_ENABLE_ITEM, EnableItem);
		}

		// One energy; the products bought with gold (the boosters go to the user's items until enableItem takes
		// them); the random-item slot paid in gold or with a ticket, its item given too. Nothing changes on an error.
		private ResGameStart GameStart(ReqGameStart req)
		{
			if (User.energy <= 0)
			{
				Log("  game start refused: no energy");
				return new ResGameStart { result = ITEM_HEART_COUNT_IS_EMPTY };
			}

			int cost = 0;
			List<ITEM_ID> bought = new List<ITEM_ID>();
			foreach (ProductItemData product in req.productList ?? new List<ProductItemData>())
			{
				ItemInfo info = GameData.GetItemInfo(product.productId);
				if (info == null)
				{
					return new ResGameStart { result = ITEM_PRODUCT_CANNOT_FOUND };
				}
				cost += info.Gold * product.amount;
				for (int i = 0; i < product.amount; i++)
				{
					bought.Add(info.itemId);
				}
			}

			bool ticket = req.slotType == SlotMachineType.SLOT_CHASER_RANDOM_ITEM_BY_TICKET;
			if (req.slotType == SlotMachineType.SLOT_CHASER_RANDOM_ITEM)
			{
				cost += GameData.GetInGameItemInfo(ITEM_ID.RANDOM_ITEM_TICKET).Gold;
			}
			if (ticket && Amount(ITEM_ID.RANDOM_ITEM_TICKET) <= 0)
			{
				return new ResGameStart { result = ITEM_INSUFFICIENT_ITEM };
			}
			if (User.gold < cost)
			{
				Log("  game start refused: " + cost + " gold asked, " + User.gold + " held");
				return new ResGameStart { result = ITEM_INSUFFICIENT_GAME_MONEY };
			}

			if (User.energy >= UserAccount.MAX_ENERGY)
			{
				User.lastFreeItemTime = DateTime.Now;	// the energy's cool time starts, as the client's UseEnergy starts it
			}
			User.energy--;
			User.gold -= cost;
			foreach (ITEM_ID itemId in bought)
			{
				User.Add(itemId, 1);
			}
			SlotMachineResultType slot = SlotMachineResultType.NULL;
			if (req.slotType != SlotMachineType.NULL)
			{
				if (ticket)
				{
					User.Add(ITEM_ID.RANDOM_ITEM_TICKET, -1);
				}
				slot = RANDOM_EFFECTS[slotRandom.Next(RANDOM_EFFECTS.Length)];
				User.Add(slot.ToItemId(), 1);
			}
			User.gameToken = Guid.NewGuid().ToString("N");
			Log("  game start: energy " + User.energy + " left, " + cost + " gold spent (" + string.Join(", ", bought) + "), "
				+ User.gold + " left" + (slot != SlotMachineResultType.NULL ? ", random item " + slot.ToItemId() : ""));

			return new ResGameStart
			{
				gameToken = User.gameToken,
				inGameEvent = User.inGameEvents,
				slotResultType = slot,
			};
		}

		// The boosters the game uses, one each, taken from the user's items; the items left are answered.
		private ResEnableItem EnableItem(ReqEnableItem req)
		{
			if (User.gameToken == null || req.gameToken != User.gameToken)
			{
				return new ResEnableItem { result = VALIDATE_GAME_TOKEN_FAIL };
			}
			List<UserItemReq> used = req.enableItemList ?? new List<UserItemReq>();
			foreach (UserItemReq item in used)
			{
				if (Amount((ITEM_ID)item.itemId) < item.amount)
				{
					return new ResEnableItem { result = ITEM_INSUFFICIENT_ITEM };
				}
			}
			foreach (UserItemReq item in used)
			{
				User.Add((ITEM_ID)item.itemId, -item.amount);
				Log("  item used: " + (ITEM_ID)item.itemId + " x" + item.amount);
			}
			return new ResEnableItem { enabledItemList = User.items };
		}

		private int Amount(ITEM_ID itemId)
		{
			UserItem item = User.items.Find(i => i.itemId == itemId);
			return item == null ? 0 : item.amount;
		}
	}
}
