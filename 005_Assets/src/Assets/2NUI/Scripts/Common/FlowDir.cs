/// <summary>
/// Three flow directions; Left has value 0, so it is the default.
/// </summary>
public enum FlowDir
{
    Left,
    Right,
    None
}
