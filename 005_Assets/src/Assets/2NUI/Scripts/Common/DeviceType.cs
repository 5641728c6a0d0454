// Device OS as the game server names it: the values of OsType, plus ALL (every OS) for promotion targets.
public enum DeviceType
{
    ANDROID = OsType.ANDROID,
    IOS = OsType.IOS,
    ALL
}
