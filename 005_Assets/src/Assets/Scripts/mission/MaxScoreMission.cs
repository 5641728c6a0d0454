/// <summary>
/// Progress is the current game's candy score, truncated to an int, compared with the threshold as
/// an Over mission.
/// </summary>
public class MaxScoreMission : Mission {
	public MaxScoreMission(MissionInfo info) : base(info, MissionEvalType.Over) {}

	protected override int GetCountImpl() {
		return (int) GameInfo.GetInstance().CurCandyScore;
	}

	public override void SetCount(int count) {
		// none
	}

	protected override void OnComplete() {
		// nothing to do
	}
}
