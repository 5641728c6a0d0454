/// <summary>
/// Response outcome; Null has value 0 and is the default before any result.
/// </summary>
public enum ResponseCode
{
    Null,
    Success,
    Fail
}
