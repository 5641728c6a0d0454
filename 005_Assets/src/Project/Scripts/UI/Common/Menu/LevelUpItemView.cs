/*
 * Shows the list of upgradeable items and a detail area for the selected one. Awake selects the
 * first id in LevelUpItemInfo.ID, and SetItem replaces the selection and redraws. Refresh rebuilds
 * the grid with one entry per id, marking the selected one, then fills the icon, level, title,
 * price, description and max-level state from the selected item's LevelUpInfo.
 */
using System.Collections.Generic;
using common.util;
using UnityEngine;

public class LevelUpItemView : MonoBehaviour
{
	public UIGridLayout grid;

	public UISprite icon;

	public UILabel level;

	public UISysFontLabel title;

	public UILabel price;

	public UISysFontLabel desc;

	public UISysFontLabel maxlevel_desc;

	public GameObject[] maxVisible;

	public GameObject[] maxInvisible;

	public MethodCall levelUpMethod;

	private InGameItemData selected;

	private void Awake()
	{
		SetItem(UserAccount.GetInGameItemData(LevelUpItemInfo.ID[0]));
	}

	public void Refresh()
	{
		List<LevelUpItemCellData> list = new List<LevelUpItemCellData>();
		for (int i = 0; i < LevelUpItemInfo.ID.Length; i++)
		{
			ITEM_ID itemId = LevelUpItemInfo.ID[i];
			InGameItemData inGameItemData = UserAccount.GetInGameItemData(itemId);
			// The selection is matched by item id, so only one grid entry is flagged.
			list.Add(new LevelUpItemCellData(inGameItemData, itemId == selected.itemId));
		}
		grid.SetModel(list, false, 1);
		LevelUpItemInfo levelUpInfo = selected.GetLevelUpInfo();
		if (levelUpInfo.itemId == ITEM_ID.UPGRADE_STAR)
		{
			icon.spriteName = "Candy_Lv" + UserAccount.GetInGameItemData(levelUpInfo.itemId).Level;
		}
		else if (levelUpInfo.itemId == ITEM_ID.UPGRADE_BONUS_TIME)
		{
			icon.spriteName = "Display_" + UserAccount.GetInGameItemData(levelUpInfo.itemId).Level;
		}
		else if (levelUpInfo.itemId == ITEM_ID.UPGRADE_STAMINA)
		{
			icon.spriteName = "Item_Hp";
		}
		// This runs even when no branch above matched; in that case the previous sprite is kept
		// and only resized.
		icon.MakePixelPerfect();
		level.text = "Lv. " + selected.Level;
		title.text = levelUpInfo.Name;
		foreach (GameObject gameObject in maxVisible)
		{
			gameObject.SetActive(selected.IsMaxLevel());
		}
		foreach (GameObject gameObject2 in maxInvisible)
		{
			gameObject2.SetActive(!selected.IsMaxLevel());
		}
		// At max level the price is blanked and the button stops sending its message. Otherwise
		// the price is the cost of the next level, so level 2 shows GetCost(3).
		if (selected.IsMaxLevel())
		{
			price.text = string.Empty;
			levelUpMethod.GetComponent<UIButtonMessage>().enabled = false;
			maxlevel_desc.text = MessagePool.Get("121");
		}
		else
		{
			price.currency = levelUpInfo.GetCost(selected.Level + 1);
			levelUpMethod.GetComponent<UIButtonMessage>().enabled = true;
		}
		// Desc is a format string whose placeholder gets the effect value at the current level.
		desc.text = string.Format(levelUpInfo.Desc, levelUpInfo.GetValue(selected.Level));
		// The button's parameter is updated to the shown item, so pressing it acts on the current
		// selection.
		levelUpMethod.methodParam = selected.itemId;
	}

	private void SetItem(object param)
	{
		selected = (param as InGameItemData);
		Refresh();
	}
}
