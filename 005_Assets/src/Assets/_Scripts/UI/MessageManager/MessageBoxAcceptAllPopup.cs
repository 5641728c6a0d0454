/*
 * Its accept-all handler only hides this popup; nothing is claimed here.
 */
using UnityEngine;

public class MessageBoxAcceptAllPopup : PopupBehaviour {

    void OnClickAcceptAll()
    {
        SetVisible(false);
    }
}
