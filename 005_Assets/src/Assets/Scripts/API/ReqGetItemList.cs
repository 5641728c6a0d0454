/// <summary>
/// Empty request body for the user item list, adding nothing to ReqBase.
/// </summary>
public class ReqGetItemList : ReqBase
{
}
