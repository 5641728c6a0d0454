/// <summary>
/// Empty request body for the free-experience item list, adding nothing to ReqBase.
/// </summary>
public class ReqFreeExperienceItemList : ReqBase
{
}
