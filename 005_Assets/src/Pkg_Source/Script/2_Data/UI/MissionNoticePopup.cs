/// <summary>
/// When shown, puts the number of missions from MissionManager.Instance.Evaluate() into the alert
/// text and counter; OK queues the mission list popup after the head and hides this one.
/// </summary>
public class MissionNoticePopup : PopupBehaviour
{
	public UISysFontLabel desc;
    public UILabel count;
	public MissionPopup missionListPopup;

    public override void Init()
    {
        
    }

    protected override void OnShowBegin()
    {
		int missionCount = MissionManager.Instance.Evaluate().Count;
		desc.text = MessagePool.Get("Mission alert", missionCount);
        count.currency = missionCount;
    }

    public void OnClickOk()
    {
        missionListPopup.InsertAfterHead();
		HidePanel();
    }
}
