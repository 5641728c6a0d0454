/// <summary>
/// Adds no fields to ReqBase, so the message-list call sends nothing beyond the base request.
/// </summary>
public class ReqMessageList : ReqBase
{
}
