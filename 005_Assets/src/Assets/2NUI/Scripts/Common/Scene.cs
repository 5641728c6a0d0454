/// <summary>
/// Eleven scene identifiers; SplashLine has value 0, so it is the default.
/// </summary>
public enum Scene
{
    SplashLine,
    SplashToast,
    Intro,
    Booting,
    MainGame,
    Lobby,
    LoadingMainGame,
    LoadingLobby,
    MainGame_Result,
    tutorial,
    Reconnect
}
