// What the patcher downloads; the name is the CDN folder of the files.
public enum DownloadType
{
    Initial,
    Sound,
    Character,
    TextTable,
    CollectionData
}
