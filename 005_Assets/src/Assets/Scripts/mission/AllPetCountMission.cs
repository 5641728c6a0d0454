/// <summary>
/// Progress is the number of owned pets. SetCount does nothing, so only the live total counts.
/// </summary>
public class AllPetCountMission : Mission {
	public AllPetCountMission(MissionInfo info) : base(info) {}

	protected override int GetCountImpl() {
		return UserAccount.GetAllUserPetData().Count;
	}

	public override void SetCount(int val) {
		// none
	}

	protected override void OnComplete() {
		// nothing to do
	}
}
