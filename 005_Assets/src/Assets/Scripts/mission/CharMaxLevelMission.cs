/// <summary>
/// Counts the owned characters that are at max level and whose item id maps to the given character
/// type, rescanning all character data on each evaluation.
/// </summary>
public class CharMaxLevelMission : Mission {
	private ITEM_ID_CHAR charType;

	public CharMaxLevelMission(MissionInfo info, ITEM_ID_CHAR charType) : base(info, MissionEvalType.Over) {
		this.charType = charType;
	}

	protected override int GetCountImpl() {
		int count = 0;
		foreach (UserCharData data in UserAccount.GetAllUserCharData()) {
			if (data.IsMaxLevel() && ITEM_ID_Method.GetCharType(data.itemId) == charType) ++count;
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
