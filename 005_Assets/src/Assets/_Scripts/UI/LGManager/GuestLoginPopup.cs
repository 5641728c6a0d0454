/*
 * Guest-player prompt: confirming logs out through LineManager, and the logout reply erases all
 * saved preferences and reloads the Booting scene.
 */
using UnityEngine;

public class GuestLoginPopup : PopupBehaviour {

    void Start()
    {
        // 게스트 로그인으로 처음 게임 접속시 
        labelObj.text = MessagePool.Get("Guest to Line Login");
    }

    void OnClickOk()
    {
        LineManager.Instance.RequestLogOut(LogOutResponse);
    }

    void LogOutResponse(string param)
    {
        PlayerPrefs.DeleteAll();
        Application.LoadLevel("Booting");
        HidePanel();
    }
}
