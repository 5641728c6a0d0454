// LINE's countries of the game; the name is the country code compared with the device's locale.
public enum Country
{
    JP,
    KR,
    TW,
    zh_CN,
    TH
}
