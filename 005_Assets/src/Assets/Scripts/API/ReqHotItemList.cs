/// <summary>
/// Empty request body for the hot item list, with only ReqBase fields.
/// </summary>
public class ReqHotItemList : ReqBase
{
}
