/// <summary>
/// Counts the LevelUpItemInfo.ID items whose level is at or above LevelUpItemInfo.MAX_LEVEL,
/// rechecking every item on each query.
/// </summary>
public class MaxLevelUpItemMission : Mission {

	public MaxLevelUpItemMission(MissionInfo info) : base(info) {}

	protected override int GetCountImpl() {
		int count = 0;
		foreach (ITEM_ID id in LevelUpItemInfo.ID) {
			if (UserAccount.GetInGameItemData(id).Level >= LevelUpItemInfo.MAX_LEVEL) {
				++ count;
			}
		}
		return count;
	}

	public override void SetCount(int val) {
		// none
	}

	protected override void OnComplete() {
		// nothing to do
	}
}
