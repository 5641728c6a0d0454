/// <summary>
/// Pairs a friend with a flag that, once set, hides that friend's invite button.
/// </summary>
public class LineFriendInfo {

    public LineFriend lineFriend;
    public bool isReceived;

    public LineFriendInfo(LineFriend lineFriend, bool isReceived)
    {
        this.lineFriend = lineFriend;
        this.isReceived = isReceived;
    }
}
