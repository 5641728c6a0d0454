/*
 * Shows the player's coin and ruby totals and animates each change. RefreshCurrencySlot compares
 * the cached values with the account. On the first call it sets each label directly; after that it
 * counts up or down from the old value to the new one and plays a sprite animation. A coin delta
 * can be added on top of the account's gold for display, and the two click handlers open the
 * charge popup on the matching tab.
 */
using UnityEngine;
using DaldaRo;
using common.log;

public class CoinRuby : BasePanel {
	public NumberCounter rubyLabel;
	public NumberCounter coinLabel;
	public UISpriteAnim coinAnim;
	public UISpriteAnim rubyAnim;
	/// <summary>
	/// Opened by the add-ruby and add-coin click handlers.
	/// </summary>
	public ChargePopup chargePopup;

	public override void Init() {
		RefreshCurrencySlot();
	}

	/// <summary>
	/// -1 means nothing has been shown yet, so the first refresh calls Set instead of animating
	/// from a stale value.
	/// </summary>
	int coin = -1;
	int ruby = -1;
	/// <summary>
	/// Kept until the next RefreshCurrencySlot(int) call, so later parameterless refreshes still
	/// apply it.
	/// </summary>
	int coinDelta = 0;
	protected override void OnShowBegin () {
	}
	protected override void OnShowEnd() {
	}
	protected override void OnHideBegin () {
	}
	protected override void OnHideEnd() {
	}

	public int Gold {
		get {
			// For example, with 500 gold on the account and a delta of -100, the label shows 400.
			return UserAccount.Gold + coinDelta;
		}
	}

	public void RefreshCurrencySlot(int coinDelta) {
		this.coinDelta = coinDelta;
		RefreshCurrencySlot();
	}

	public void RefreshCurrencySlot() {
		if (coin != Gold) {
			if (coin < 0) {
				coinLabel.Set(Gold);
			}
			else {
				coinLabel.Begin(coin, Gold);
				coinAnim.Begin(null);
				if (null != coinAnim.animation) {
					coinAnim.animation.PlayEx();
				}
			}
			// Caching the displayed value makes a repeat refresh with unchanged totals do nothing,
			// so the animation does not replay.
			coin = Gold;
		}
		if (ruby != UserAccount.Ruby) {
			if (ruby < 0) {
				rubyLabel.Set(UserAccount.Ruby);
			}
			else {
				rubyLabel.Begin(ruby, UserAccount.Ruby);
				rubyAnim.Begin(null);
				if (null != rubyAnim.animation) {
					rubyAnim.animation.PlayEx();
				}
			}
			ruby = UserAccount.Ruby;
		}
	}

	public void OnClick_AddGameMoney() {
		this.chargePopup.InsertIntoHead();
		this.chargePopup.ShowTab(ChargePopup.TabCode.Ruby);
	}

	public void OnClick_AddGameCoin() {
		this.chargePopup.InsertIntoHead();
		this.chargePopup.ShowTab(ChargePopup.TabCode.Gold);
	}

	private void Recv_Currency(AsyncHttpCommand<ReqCheatting, ResCheatting> cmd) {
		if (!WPCheatting.PreCheck(cmd, Recv_Currency)) return;
		UserAccount.LoadDataWithCMD(cmd);
	}
}
