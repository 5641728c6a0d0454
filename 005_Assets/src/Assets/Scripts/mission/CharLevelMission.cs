/// <summary>
/// Progress is the level of one owned character. It is 0 while the player does not own that
/// character.
/// </summary>
public class CharLevelMission : Mission {
	private ITEM_ID itemId;

	public CharLevelMission(MissionInfo info, ITEM_ID id) : base(info) {
		this.itemId = id;
	}

	protected override int GetCountImpl() {
		UserCharData data = UserAccount.GetUserCharData(itemId);
		return data == null ? 0 : data.Level;
	}

	public override void SetCount(int val) {
		// none
	}

	protected override void OnComplete() {
		// nothing to do
	}
}
