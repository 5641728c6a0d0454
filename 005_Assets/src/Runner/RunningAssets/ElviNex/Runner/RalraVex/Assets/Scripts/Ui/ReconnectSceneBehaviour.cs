/*
 * On start, shows a retry message with the stored error text, or a generic unstable-network
 * message when there is none. Retry reloads the Booting scene, and release builds remove the exit
 * button.
 */
using System;
using UnityEngine;

public class ReconnectSceneBehaviour : MonoBehaviour
{
    public GameObject exitButton;

    private Transform t;

    void Start()
    {
        if(string.IsNullOrEmpty(UserAccount.errMsg))
        {
            MessagePopup.ShowMessage(MessagePool.Get("Network unstable", new object[]{"-"}), new Action(OnClick_Retry));
        }
        else
        {
            MessagePopup.ShowMessage(UserAccount.errMsg, new Action(OnClick_Retry));
        }

        if (Build.isReleaseBuild)
        {
            GameObject.Destroy(exitButton);
        }
    }

    void OnClick_Retry()
    {
        Application.LoadLevel("Booting");
    }

    void OnClick_Exit()
    {
        Application.Quit();
    }
}
