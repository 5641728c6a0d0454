/// <summary>
/// Empty response for the init-user call; only ResBase fields come back.
/// </summary>
public class ResInitUser : ResBase
{
}
