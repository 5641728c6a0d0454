/// <summary>
/// Three login states; LogOff has value 0, so it is the default.
/// </summary>
public enum LoginStatus
{
    LogOff,
    LineLogIn,
    GuestLogIn
}
