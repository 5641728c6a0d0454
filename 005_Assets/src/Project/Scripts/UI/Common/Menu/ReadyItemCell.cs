/*
 * Shows one item in the ready list with its count, name, function text and price. Its checked
 * state is read from GamePrefs under the item id's name and passed with the item to the button
 * cell.
 */
using common.util;
using UnityEngine;

public class ReadyItemCell : UIGridCell
{
	public UISprite thumbnail;

	public UILabel count;

	public UILabel price;

	public UILabel title;

	public UILabel description;

	public GameObjectSwitch checkBox;

	public UIButtonCell button;

	public override void SetCell(object val, string color)
	{
		InGameItemData inGameItemData = val as InGameItemData;
		thumbnail.spriteName = "item_" + ITEM_ID_Method.Code(inGameItemData.itemId);
		if (count != null)
		{
			count.currency = inGameItemData.Count;
		}
		title.text = inGameItemData.Name;
		description.text = inGameItemData.function;
		price.currency = inGameItemData.Gold;
		// This reads the same GamePrefs keys that ReadyPanel writes when boosters are toggled.
		bool isChecked = common.config.GamePrefs.GetBool(inGameItemData.itemId.ToString(), false);
		checkBox.Set(isChecked);
		button.SetCell(new UIButtonCellData(null, null, null, inGameItemData, isChecked), color);
	}
}
