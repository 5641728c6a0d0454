/// <summary>
/// Empty request body for the event item list, carrying only what ReqBase defines.
/// </summary>
public class ReqEventItemList : ReqBase
{
}
