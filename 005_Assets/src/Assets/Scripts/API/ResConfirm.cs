/// <summary>
/// Response to a confirmation request, holding the server's message and status strings as received.
/// </summary>
public class ResConfirm : ResBase
{
	public string msg;

	public string status;
}
