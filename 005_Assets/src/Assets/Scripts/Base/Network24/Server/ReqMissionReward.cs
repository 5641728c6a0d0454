/// <summary>
/// Request body naming the quest whose reward is claimed.
/// </summary>
public class ReqMissionReward : ReqBase
{
	public int questId;
}
