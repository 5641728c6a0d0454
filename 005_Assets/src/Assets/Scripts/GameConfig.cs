/*
 * Holds build-wide settings (server endpoints, feature switches and device type) plus helpers that
 * read the Android default locale's country and map it to a game language.
 */
using UnityEngine;

public static class GameConfig
{
    public const string SERVER_3G = "http://qa3g.api.game-studio.example";
    public const string SERVER_TEST = "http://test.api.game-studio.example";
    public const string SERVER_ALPHA = "http://alpha-game.game-publisher.example:10080";
    public const string SERVER_MOCK_UP = "http://dev.api.game-studio.example";
    public const string SERVER_REAL = "http://203.0.113.81:10080";

    public const bool LIVE = true;
    public const bool BACKGROUND_ = false;
    public const DeviceType DEVICE_TYPE = DeviceType.ANDROID;
    /// <summary>
    /// Unlike the constants above, this can be changed at runtime; it starts at the alpha endpoint.
    /// </summary>
    public static string SERVER = SERVER_ALPHA;
    public static bool DOWNLOAD_ASSET = true;
    public static readonly bool AUDIO_STREAMING = false;
    public static readonly bool PACKET_ENCRYPTION = true;
    public static readonly bool BASE64 = false;
    public static readonly bool CRYPTO = false;
    public static readonly bool TUTORIAL = true;
    public static readonly bool GAME_RESULT_POPUP = false;
    public static readonly bool ALL_CHAR_PET = false;
    public static readonly bool WEEK_REWARD = false;
    /// <summary>
    /// True only in builds that are not release builds.
    /// </summary>
    public static readonly bool DAILY_REWARD = 1 == 1 && !Build.isReleaseBuild;
    public static readonly bool MAX_LEVEL_GACHA_REWARD = false;
    public static readonly bool MOCK_UP_SERVER = false;
    public static readonly common.log.Logger log = common.log.LogManager.GetLogger (typeof(GameConfig));

    public static string GetCountry () {
        // Goes through the Android Java bridge; Locale.getCountry returns the region part of the
        // default locale.
        AndroidJavaClass localeClass = new AndroidJavaClass ("java.util.Locale");
        AndroidJavaObject defaultLocale = localeClass.CallStatic<AndroidJavaObject> ("getDefault");
        return defaultLocale.Call<string> ("getCountry");
    }

    public static SystemLanguage GetLanguage () {
        string country = GetCountry ();
        // Codes are compared against enum names through ToString; TW and CN both give Chinese, and
        // any code not listed gives English.
        if (country == Country.JP.ToString())
            return SystemLanguage.Japanese;
        if (country == Country.KR.ToString())
            return SystemLanguage.Korean;
        if (country == Country.TW.ToString())
            return SystemLanguage.Chinese;
        if (country == Country.zh_CN.ToString() || country == "CN")
            return SystemLanguage.Chinese;
        if (country == Country.TH.ToString())
            return SystemLanguage.Thai;
        else
            return SystemLanguage.English;
    }
}
