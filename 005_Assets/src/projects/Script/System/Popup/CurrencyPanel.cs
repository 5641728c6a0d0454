/*
 * Adds level, experience, energy slots and an energy regeneration timer to the coin and ruby
 * display it inherits. Energy regenerates through a cooldown that BootStrapBehaviour's Update
 * counts down. When the cooldown reaches zero below maximum energy, Update resets it and either
 * adds one energy locally in offline mode or asks the server. The server reply sets the cooldown,
 * the last free-item time and the item list, then redraws everything. Refresh is the full redraw
 * used by Init and by that reply.
 */
using UnityEngine;
using System;
using common.log;
using DaldaRo;
using common.util;

public class CurrencyPanel : CoinRuby {
	public static CurrencyPanel Instance {
		get { return Singleton<CurrencyPanel>.Instance; }
	}
	public UILabel level;
	public UISlider expSlider;
	public EnergySlot[] energySlot;
	public UILabel energyTimer;
	public UILabel energyCount;

	void OnEnable() {
		Singleton<CurrencyPanel>.OnEnable(this);
	}

	void OnDisable() {
		Singleton<CurrencyPanel>.OnDisable(this);
	}

	public void UseEnergy(Callback endFunc) {
		if (UserAccount.Energy > 0) {
			// Using energy from full starts the cooldown, since no regeneration is running at
			// maximum.
			if (UserAccount.Energy == UserAccount.MAX_ENERGY) {
				UserAccount.EnergyCooltime = UserAccount.ENERGY_COOL_TIME;	 //ten mins
			}

			UserAccount.UseEnergy();

			// The slot index is taken after the decrement and clamped to the last slot. With 5
			// slots and energy going from 5 to 4, slot 4 (the fifth) plays its use effect; with 7
			// going to 6, the index is clamped to 4.
			var index = Math.Min(UserAccount.Energy, energySlot.Length - 1);
			energySlot[index].Use(endFunc);
			RefreshTimer(GetTimeSpan());
			SoundResManager.Instance.Play(GameDefine.GameSound.ui_start);
		}
	}

	private long Now() {
		// Local clock ticks shifted by the server offset, so elapsed times match server time.
		return DateTime.Now.Ticks + UserAccount.ServerTimeDelta;
	}

	void Update() {
		if (UserAccount.Energy < UserAccount.MAX_ENERGY) {
			if (UserAccount.EnergyCooltime <= 0f) {
			    // Reset before the request goes out, so the following frames do not send it again
			    // while the reply is pending.
			    UserAccount.EnergyCooltime = UserAccount.ENERGY_COOL_TIME; //ten mins
				if (BootStrapBehaviour.isOffLineMode) {
					UserAccount.SetItemCount(ITEM_ID.ENERGY, UserAccount.GetItemCount(ITEM_ID.ENERGY) + 1);
					RefreshEnergySlot();
				}
				else {
					WPIncreaseCooltimeItem.Request(Recv_IncreaseCooltimeItem);
				}
			}
			RefreshTimer(GetTimeSpan());
		}
	}

	private TimeSpan GetTimeSpan() {
		var elapsed = Now() - UserAccount.LastFreeItemTime;
		return new TimeSpan(elapsed);
	}

	private void RefreshTimer(TimeSpan span) {
		int energyCount = UserAccount.Energy;
		if (energyCount > UserAccount.MAX_ENERGY) {
			this.energyCount.enabled = true;
			energyTimer.enabled = false;
			// Above the maximum the timer is hidden and a bonus count is shown, capped at 999. For
			// example, energy 8 with a maximum of 5 shows +3.
			this.energyCount.text = "[ffffff]+[24fa01]" + Math.Min(energyCount - UserAccount.MAX_ENERGY, 999);
		} else {
			// At exactly full the timer reads 0:00. Otherwise the cooldown is rounded up and
			// clamped, so 125.3 s becomes 126 and is shown as "2:06".
			int remainSeconds = energyCount == UserAccount.MAX_ENERGY ? 0 : Mathf.Clamp((int)Mathf.Ceil(UserAccount.EnergyCooltime), 0, UserAccount.ENERGY_COOL_TIME);
			this.energyCount.enabled = false;
			energyTimer.enabled = true;
			energyTimer.text = String.Format("{0}:{1:00}", remainSeconds / 60, remainSeconds % 60);
		}
	}

	public override void Init() {
		Refresh();
	}

	public void Refresh() {
		RefreshEnergySlot();
		RefreshCurrencySlot();
		RefreshTimer(GetTimeSpan());
		level.text = UserAccount.Level.ToString();
		expSlider.sliderValue = UserAccount.ExpRatio;
	}

	public void RefreshEnergySlot() {
		// Loops over MAX_ENERGY slots, so energySlot must hold at least that many entries. The
		// fill effect plays only on slots that switch from off to on.
		for (int loop = 0; loop < UserAccount.MAX_ENERGY; loop++) {
			var wasOn = energySlot[loop].IsOn();
			energySlot[loop].Set(loop < UserAccount.Energy);
			if (loop < UserAccount.Energy && !wasOn) {
				energySlot[loop].fillEffect.StartEffect();
			}
		}
	}

	void OnClick_AddEnergy() {
		this.chargePopup.ShowTab(ChargePopup.TabCode.Energy);
	}

	private void Res_Energy(AsyncHttpCommand<ReqIncreaseCooltimeItem, ResIncreaseCooltimeItem> cmd) {
		if (!WPIncreaseCooltimeItem.PreCheck(cmd, Res_Energy)) return;
		UserAccount.LoadDataWithCMD(cmd);
	}

	void OnClickInitUser() {
		if (Build.isReleaseBuild) {
		}
		else {
			// Only in non-release builds: after confirmation, InitUser deletes all PlayerPrefs,
			// asks the server to reset the user unless offline, and quits.
			ConfirmPopup.ShowMessage("Reset user's all record?", InitUser);
		}
	}

	void InitUser() {
		if (Build.isReleaseBuild) {
		}
		else {
			PlayerPrefs.DeleteAll();
			if (BootStrapBehaviour.isOffLineMode) {
			}
			else {
				WPInitUser.Request(null);
			}
			Application.Quit();
		}
	}

	private void Recv_IncreaseCooltimeItem(AsyncHttpCommand<ReqIncreaseCooltimeItem, ResIncreaseCooltimeItem> cmd) {
		if (!WPIncreaseCooltimeItem.PreCheck(cmd, Recv_IncreaseCooltimeItem)) return;

		UserAccount.EnergyCooltime = cmd.res.cooltimeSecond;
		// The last free-item time is backdated by the cooldown already spent, less 3 s. For
		// example, with a 600 s cooldown and 450 s remaining, it is set to 147 s before now.
		var delta = new TimeSpan(0, 0, UserAccount.ENERGY_COOL_TIME - cmd.res.cooltimeSecond - 3);
		UserAccount.LastFreeItemTime = UserAccount.Now() - delta.Ticks;
		UserAccount.SetItems(cmd.res.itemList);
		Refresh();
	}

	void OnApplicationPause(bool pause) {
		// On resume with a cooldown still pending, it is zeroed so the next Update treats the
		// cooldown as finished and refills through the usual path.
		if (!pause && UserAccount.Energy < UserAccount.MAX_ENERGY && UserAccount.EnergyCooltime > 0f) {
			UserAccount.EnergyCooltime = 0;
		}
	}
}
