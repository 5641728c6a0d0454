/// <summary>
/// Adds an IsZipType extension to DownloadType that is true only for Character and Sound.
/// </summary>
public static class DownloadTypeMethod
{
    public static bool IsZipType(this DownloadType type)
    {
        switch (type)
        {
            case DownloadType.Character: return true;
            case DownloadType.Sound: return true;
        }

        return false;
    }
}
