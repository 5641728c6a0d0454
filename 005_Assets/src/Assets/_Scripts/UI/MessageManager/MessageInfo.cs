/// <summary>
/// Wraps a message with a flag that MessageBox sets once its claim succeeds.
/// </summary>
public class MessageInfo {

    public Message message;
    public bool received;

    public MessageInfo(Message message, bool received)
    {
        this.message = message;
        this.received = received;
    }

}
