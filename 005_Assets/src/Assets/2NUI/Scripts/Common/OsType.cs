/// <summary>
/// Two platforms; ANDROID has value 0, so it is the default.
/// </summary>
public enum OsType
{
    ANDROID,
    IOS
}
