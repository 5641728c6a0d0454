/// <summary>
/// Two user kinds; the first member has value 0, so it is the default.
/// </summary>
public enum LoginType
{
    LINE_USER,
    GUEST_USER
}
