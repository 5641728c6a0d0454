/// <summary>
/// Counts the owned characters whose grade equals the one given at construction, scanning all
/// character data on each query.
/// </summary>
public class CharCountMission : Mission {
	private CHAR_GRADE grade;

	public CharCountMission(MissionInfo info, CHAR_GRADE grade) : base(info) {
		this.grade = grade;
	}

	protected override int GetCountImpl() {
		int count = 0;
		foreach (UserCharData data in UserAccount.GetAllUserCharData()) {
			if (data.grade == grade) ++count;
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
