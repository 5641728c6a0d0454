/// <summary>
/// Popup that only holds four label references: title, message, reward title and reward message.
/// </summary>
public class ContinusLoginPopup : PopupBehaviour {
	public UILabel title;
	public UILabel message;
	public UILabel rewardTitle;
	public UILabel rewardMessage;
}
