/// <summary>
/// Kinds of asset file; Null has value 0, so it is the default.
/// </summary>
public enum FileType
{
    Null,
    Image,
    Audio,
    Zip,
    Material,
    Asset,
    Prefab
}
