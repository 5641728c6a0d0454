/// <summary>
/// Progress is the number of owned characters. SetCount does nothing, so only the live total
/// counts.
/// </summary>
public class AllCharCountMission : Mission {
	public AllCharCountMission(MissionInfo info) : base(info) {}

	protected override int GetCountImpl() {
		return UserAccount.GetAllUserCharData().Count;
	}

	public override void SetCount(int val) {
		// none
	}

	protected override void OnComplete() {
		// nothing to do
	}
}
