/// <summary>
/// Shows paid and free balances for ruby, energy and coins. Set zeroes all six labels, then fills
/// them from the item list. Rubies are split by item id, while energy and coins are split by the
/// freeItem flag. Other ids are ignored, and a repeated id keeps the last amount.
/// </summary>
public class CurrencyPopup : PopupBehaviour {
	public UILabel paidRuby;
	public UILabel freeRuby;
	public UILabel paidEnergy;
	public UILabel freeEnergy;
	public UILabel paidCoin;
	public UILabel freeCoin;
	
	public void Set(UserItem[] items) {
		paidRuby.currency = 0;
		freeRuby.currency = 0;
		paidEnergy.currency = 0;
		freeEnergy.currency = 0;
		paidCoin.currency = 0;
		freeCoin.currency = 0;
		foreach(UserItem item in items) {
			if (item.itemId == ITEM_ID.PAID_RUBY) {
				paidRuby.currency = item.amount;
			} else if (item.itemId == ITEM_ID.FREE_RUBY) {
				freeRuby.currency = item.amount;
			} else if (item.itemId == ITEM_ID.ENERGY) {
				if (item.freeItem) freeEnergy.currency = item.amount;
				else paidEnergy.currency = item.amount;
			} else if (item.itemId == ITEM_ID.GAME_MONEY) {
				if (item.freeItem) freeCoin.currency = item.amount;
				else paidCoin.currency = item.amount;
			}
		}
	}
}
