/// <summary>
/// Progress is the level of one in-game item, read fresh from the account each time it is queried.
/// </summary>
public class LevelUpItemMission : Mission {

	private ITEM_ID itemId;

	public LevelUpItemMission(MissionInfo info, ITEM_ID item) : base(info) {
		this.itemId = item;
	}

	protected override int GetCountImpl() {
		return UserAccount.GetInGameItemData(itemId).Level;
	}

	public override void SetCount(int val) {
		// none
	}

	protected override void OnComplete() {
		// nothing to do
	}
}
