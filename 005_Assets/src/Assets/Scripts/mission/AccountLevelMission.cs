/// <summary>
/// Tracks the account level as progress. SetCount does nothing, so only the live level counts.
/// </summary>
public class AccountLevelMission : Mission {
	public AccountLevelMission(MissionInfo info) : base(info) {}

	protected override int GetCountImpl() {
		return UserAccount.Level;
	}

	public override void SetCount(int val) {
		// none
	}

	protected override void OnComplete() {
		// nothing to do
	}
}
