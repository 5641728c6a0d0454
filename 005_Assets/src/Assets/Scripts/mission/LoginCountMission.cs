/// <summary>
/// Progress is the continuous login count from the account. SetCount does nothing, so only the live
/// value counts.
/// </summary>
public class LoginCountMission : Mission {

	public LoginCountMission(MissionInfo info) : base(info) {}

	protected override int GetCountImpl() {
		return UserAccount.ContinuousLogin;
	}

	public override void SetCount(int count) {
		// none
	}

	protected override void OnComplete() {
		// nothing to do
	}
}
