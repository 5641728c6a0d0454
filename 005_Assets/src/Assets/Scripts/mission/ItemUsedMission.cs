/// <summary>
/// Count latches to 1 once the item is reported as used. Completing the mission clears that used
/// flag on the account.
/// </summary>
public class ItemUsedMission : Mission {
	private int count;
	public readonly ITEM_ID item;

	public ItemUsedMission(MissionInfo info, ITEM_ID item) : base(info) {
		this.item = item;
	}

	protected override int GetCountImpl() {
		if (UserAccount.IsItemUsed(item)) count = 1;
		return count;
	}

	public override void SetCount(int val) {
		// none
	}

	protected override void OnComplete() {
		UserAccount.ClearItemUsed(item);
	}
}
