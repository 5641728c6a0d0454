/// <summary>
/// Request outcome; Null has value 0 and is the default before any result.
/// </summary>
public enum RequestCode
{
    Null,
    Success,
    Fail
}
