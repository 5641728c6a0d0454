/// <summary>
/// Pairs an item with whether it is the currently selected entry in the level-up grid.
/// </summary>
public class LevelUpItemCellData
{
	public InGameItemData item;

	public bool selected;

	public LevelUpItemCellData(InGameItemData item, bool selected)
	{
		this.item = item;
		this.selected = selected;
	}
}
