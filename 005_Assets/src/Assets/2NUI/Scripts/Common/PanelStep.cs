/// <summary>
/// Panel phases in declared order, from ShowBegin (0) to Hidden (3).
/// </summary>
public enum PanelStep
{
    ShowBegin,
    Showing,
    HideBegin,
    Hidden
}
