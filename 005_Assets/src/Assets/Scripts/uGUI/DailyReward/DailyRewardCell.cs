/*
 * Grid cell for one day of the weekly login reward, filled from a DailyRewardCellData. SetCell
 * writes the day label and turns on the bg entry whose index is the sign of dayDelta plus one. It
 * then picks the reward sprite and shows the check mark and the amount.
 */
using UnityEngine;

public class DailyRewardCell : UIGridCell {
	public UILabel day;
	public GameObject[] bg;
	public UISprite reward;
	public GameObject check;
	public UILabel count;

	public override void SetCell (object val, string color)
	{
		DailyRewardCellData data = val as DailyRewardCellData;
		
		// Maps dayDelta to 0, 1 or 2: -2 gives 0, 0 gives 1 and 3 gives 2. Only that bg index is
		// set active.
		int sign = System.Math.Sign(data.dayDelta) + 1;
		day.text = string.Format("DAY [fff200]{0} [FFFFFF]", data.day);
		
		for (int i=0; i<bg.Length; i++) bg[i].SetActive(i == sign);
		
		// Boosters use an item_ sprite at a fixed 42 by 44 scale. Other rewards take their name
		// from the matching rewardIconTypes entry and keep their pixel size. A type found in
		// neither keeps the previous sprite name.
		if (data.rewardType.IsBooster()) {
			reward.spriteName = "item_" + data.rewardType.Code();
			reward.transform.localScale = new Vector3(42, 44, 1);
		} else {
			for (int i=0; i<rewardIconTypes.Length; i++) {
				if (rewardIconTypes[i] == data.rewardType) {
					reward.spriteName = rewardIconNames[i];
					break;
				}
			}
			reward.MakePixelPerfect();
		}

		check.SetActive(data.check);
		count.text = "x " + data.reward;
	}

	private readonly ITEM_ID[]  rewardIconTypes = new ITEM_ID[] { ITEM_ID.GAME_MONEY, ITEM_ID.FREE_RUBY, ITEM_ID.ENERGY, ITEM_ID.RANDOM_ITEM_TICKET };
	private readonly string[]   rewardIconNames = new string[] { "coin_s", "daily_ruby", "cup_s", "box_s" };
}

public class DailyRewardCellData
{
	public int    day;
	public int    dayDelta;
	public bool   check;
    public string tag;
	
	public ITEM_ID rewardType;
	public int     reward;

	public DailyRewardCellData(int day, int dayDelta, string tag, ITEM_ID rewardType, int reward) {
		this.day      = day;
		this.dayDelta = dayDelta;
		// A day is checked when dayDelta is zero or more. For example, day 3 with a login count of
		// 5 gives delta 2 and a check.
		this.check    = dayDelta >= 0;
        this.tag      = tag;
		
		this.rewardType = rewardType;
		this.reward     = reward;
	}
}
