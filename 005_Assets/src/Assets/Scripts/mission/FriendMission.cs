/// <summary>
/// Progress is the size of the account's ranking list. SetCount does nothing, so only the live
/// value counts.
/// </summary>
public class FriendMission : Mission {

	public FriendMission(MissionInfo info) : base(info, MissionEvalType.Over) {}

	protected override int GetCountImpl() {
		return UserAccount.myRankingList.Count;
	}

	public override void SetCount(int count) {
		// none
	}

	protected override void OnComplete() {
		// nothing to do
	}
}
