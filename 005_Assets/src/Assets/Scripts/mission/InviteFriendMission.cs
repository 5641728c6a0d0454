/// <summary>
/// Progress is a stored count that callers set through SetCount. Mission.SetInitialCount also
/// writes it.
/// </summary>
public class InviteFriendMission : Mission {
	private int count;

	public InviteFriendMission(MissionInfo info) : base(info) {}

	protected override int GetCountImpl() {
		return count;
	}

	public override void SetCount(int count) {
		this.count = count;
	}

	protected override void OnComplete() {
		// nothing to do
	}
}
