/// <summary>
/// Adds no fields to ReqBase, so the init-user call sends nothing beyond the base request.
/// </summary>
public class ReqInitUser : ReqBase
{
}
