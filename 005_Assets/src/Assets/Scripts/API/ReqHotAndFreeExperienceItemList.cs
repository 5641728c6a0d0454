/// <summary>
/// Empty request body for the combined hot and free-experience item list.
/// </summary>
public class ReqHotAndFreeExperienceItemList : ReqBase
{
}
