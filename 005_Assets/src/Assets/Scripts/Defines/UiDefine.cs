/*
 * Enumerates the in-game panels and the lobby panels and popups.
 */
using UnityEngine;

namespace UiDefine
{
	public enum GAMEPANEL
	{
        GameResult,
        PartyResult,
        Pause,
        LoadScene,
		InGame,				// 인게임패널
		/// <summary>
		/// MaxCount is 5, the number of game panels declared before it.
		/// </summary>
		MaxCount
	}

    public enum PANEL
    {
        /// <summary>
        /// Null is zero, so a default PANEL value is Null.
        /// </summary>
        Null,
        Ranking,
        Ready,
        CharStorePopup,
        ChargePopup,
        AlertGoldPopup,
        AlertRubyPopup,
        MessageBoxPopup,
        Currency,
        LoadGameLevel,
        Message,
        Tutorial
    }
}
