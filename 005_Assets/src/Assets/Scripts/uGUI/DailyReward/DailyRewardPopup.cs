/*
 * Login-reward popup that, when shown, builds up to seven day cells from UserAccount.loginReward
 * and describes today's reward. OnShowBegin matches rewards by item code and the next expected
 * quest id. It then fills the grid, shows the icon for today's reward type and formats the
 * message. When the popup finishes hiding, it refreshes the currency panel.
 */
using UnityEngine;
using System.Collections.Generic;
using common.util;

public class DailyRewardPopup : PopupBehaviour
{
	public UIGridLayout grid;
	public UISysFontLabel reward;
	public GameObject[] rewardIcon;

	private ITEM_ID[]  rewardIconTypes = new ITEM_ID[] { ITEM_ID.GAME_MONEY, ITEM_ID.FREE_RUBY, ITEM_ID.BOOSTER_HP_PLUS, ITEM_ID.RANDOM_ITEM_TICKET };

	protected override void OnShowBegin ()
	{
		int count = UserAccount.WeekLoginCount;
		
		//
		// GridLayout 初期化
		//
		List<DailyRewardCellData> dataList = new List<DailyRewardCellData>();
		
		int questId = 1;
		ITEM_ID rewardType = ITEM_ID.NONE;
		int reward       = 0;
		// questId advances only on a match, so a reward is taken only when it carries the next
		// expected quest id. The check after each type stops the inner scan once questId passes 7.
		foreach (var r in UserAccount.loginReward) {
			foreach (var t in rewardIconTypes) {
				if (r.itemId == t.Code() && r.questId == questId) {
					dataList.Add(new DailyRewardCellData(questId, count - questId, "tag", (ITEM_ID)r.itemId, r.amount));
					// The entry whose quest id equals WeekLoginCount becomes today's reward. If
					// none matches, rewardType stays NONE and no icon is shown.
					if (questId == count) {
						rewardType = (ITEM_ID)r.itemId;
						reward = r.amount;
					}
					++questId;
				}
				if (questId > 7) break;
			}
		}
		
		// rewardIcon[i] pairs with rewardIconTypes[i].
		for (int i=0; i<rewardIcon.Length; i++) rewardIcon[i].SetActive(rewardIconTypes[i] == rewardType);
		
		grid.SetModel(dataList, false);
		
		// Codes up to 20000 take their name from MessagePool by key. Larger codes take it from the
		// item table.
		string rewardTypeString = rewardType.Code() <= 20000 ? MessagePool.Get("ITEM_ID_" + rewardType.Code()) : GameData.GetItemInfo(rewardType).Name;
		this.reward.text = MessagePool.Get("Login reward", count, rewardTypeString, reward);
	}
	
	protected override void OnHideEnd ()
	{
		base.OnHideEnd();
		
		UiPanelManager.GetPanel<CurrencyPanel>().Refresh();
	}
}
