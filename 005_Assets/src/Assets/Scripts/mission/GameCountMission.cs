/// <summary>
/// Keeps a stored game count. Increment adds one to GetCount, so it builds on the initial floor
/// when that floor is higher.
/// </summary>
public class GameCountMission : Mission {
	private int count;

	public GameCountMission(MissionInfo info) : base(info, MissionEvalType.Over) {}

	protected override int GetCountImpl() {
		return count;
	}

	public override void SetCount(int count) {
		this.count = count;
	}

	public void Increment() {
		SetCount(GetCount() + 1);
	}

	protected override void OnComplete() {
		// nothing to do
	}
}
