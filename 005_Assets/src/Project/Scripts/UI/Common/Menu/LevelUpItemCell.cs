/*
 * Draws one level-up item in the grid: its level text, its selection marker and a button carrying
 * the item.
 */
using UnityEngine;

public class LevelUpItemCell : UIGridCell
{
	public UILabel level;

	public UISprite icon;

	public GameObjectSwitch selected;

	public UIButtonCell button;

	public override void SetCell(object val, string color)
	{
		LevelUpItemCellData levelUpItemCellData = val as LevelUpItemCellData;
		level.text = "Lv. " + levelUpItemCellData.item.Level;
		selected.Set(levelUpItemCellData.selected);
		button.SetCell(new UIButtonCellData(levelUpItemCellData.item), color);
		// Only these two item ids swap to a level-based icon, so a star at level 3 becomes
		// "Candy_Lv3". Other ids keep the sprite already set.
		if (levelUpItemCellData.item.itemId == ITEM_ID.UPGRADE_STAR)
		{
			icon.spriteName = "Candy_Lv" + levelUpItemCellData.item.Level;
			icon.MakePixelPerfect();
		}
		else if (levelUpItemCellData.item.itemId == ITEM_ID.UPGRADE_BONUS_TIME)
		{
			icon.spriteName = "Display_" + levelUpItemCellData.item.Level;
			icon.MakePixelPerfect();
		}
	}
}
