/// <summary>
/// Empty request body for the game data call; all content comes from ReqBase.
/// </summary>
public class ReqGameData : ReqBase
{
}
