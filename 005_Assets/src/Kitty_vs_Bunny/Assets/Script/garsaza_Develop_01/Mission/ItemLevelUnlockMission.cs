/// <summary>
/// Passes once the stored level of one chosen in-game item reaches the threshold. The item data is
/// read from UserAccount on each Evaluate call.
/// </summary>
public class ItemLevelUnlockMission : UnlockMission
{
    private ITEM_ID item;

    public ItemLevelUnlockMission(ITEM_ID item, int id, int threshold, string format) : base(id,threshold,format)
    {
        this.item = item;
    }

    public override bool Evaluate()
    {

        InGameItemData itemData = UserAccount.GetInGameItemData(item);
        return itemData.Level >= threshold;
    }



}
