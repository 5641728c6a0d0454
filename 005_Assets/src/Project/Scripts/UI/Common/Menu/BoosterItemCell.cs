/*
 * Shows one selectable booster in the pre-game list. The checked state comes from GamePrefs, keyed
 * by the item id's name and defaulting to false, and it is forwarded with the item to the embedded
 * button cell.
 */
using common.util;
using JsonFx.Json;
using UnityEngine;

public class BoosterItemCell : UIGridCell
{
	public UISprite thumbnail;

	public UILabel count;

	public UILabel price;

	public UISysFontLabel title;

	public UISysFontLabel description;

	public GameObjectSwitch checkBox;

	public UIButtonCell button;

	public override void SetCell(object val, string color)
	{
		InGameItemData inGameItemData = val as InGameItemData;
		thumbnail.spriteName = "item_" + ITEM_ID_Method.Code(inGameItemData.itemId);
		title.text = inGameItemData.Name;
		description.text = inGameItemData.Skill;
		price.currency = inGameItemData.Gold;
		bool isChecked = common.config.GamePrefs.GetBool(inGameItemData.itemId.ToString(), false);
		checkBox.Set(isChecked);
		if (count != null)
		{
			// A checked booster that is in stock shows one fewer, which is the count left after
			// this game uses one. For example, Count 3 checked shows 2, while Count 0 stays 0.
			count.currency = ((!isChecked || inGameItemData.Count <= 0) ? inGameItemData.Count : (inGameItemData.Count - 1));
		}
		button.SetCell(new UIButtonCellData(null, null, null, inGameItemData, isChecked), color);
	}
}
