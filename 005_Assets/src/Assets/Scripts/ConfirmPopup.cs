/*
 * Reaches one confirmation dialog through static calls. The component registers itself with
 * Singleton<ConfirmPopup> while enabled, and ShowMessage forwards text and callbacks to it. It
 * does nothing when no instance is registered.
 */
using common.util;
using UnityEngine;

public class ConfirmPopup: MonoBehaviour {
    public PopupBehaviour popup;
    System.Action ok;
    System.Action cancel;

    void OnEnable() {
        Singleton<ConfirmPopup>.OnEnable(this);
    }

    void OnDisable() {
        Singleton<ConfirmPopup>.OnDisable(this);
    }

    /// <summary>
    /// With this overload the cancel callback also serves as the close callback.
    /// </summary>
    public static void ShowMessage(string text, System.Action okFunc, System.Action cancelFunc = null) {
        ShowMessage(text, okFunc, cancelFunc, cancelFunc);
    }

    public static void ShowMessage(string text, System.Action okFunc, System.Action cancelFunc, System.Action closeFunc) {
        if (Singleton<ConfirmPopup>.Instance != null) {
            Singleton<ConfirmPopup>.Instance.ShowMessageImpl(text, okFunc, cancelFunc, closeFunc);
        }
    }

    void ShowMessageImpl(string text, System.Action okFunc, System.Action cancelFunc, System.Action closeFunc) {
        popup.labelObj.text = text;
        this.ok = okFunc;
        this.cancel = cancelFunc;
        popup.ShowMessage(text, okFunc, cancelFunc, closeFunc);
    }

}
