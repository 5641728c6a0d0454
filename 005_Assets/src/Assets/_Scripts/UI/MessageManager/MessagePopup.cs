/*
 * Static front for one popup. The instance calls Singleton<MessagePopup>.OnEnable and OnDisable as
 * it is enabled and disabled, and each static Show or Enqueue call forwards the text and optional
 * callback to its popup. When Singleton<MessagePopup>.Instance is null, every call does nothing.
 */
using UnityEngine;
using System;
using common.util;

public class MessagePopup : MonoBehaviour 
{
	public PopupBehaviour popup;
	
    void OnEnable()
    {
        Singleton<MessagePopup>.OnEnable(this);
    }

    void OnDisable()
    {
        Singleton<MessagePopup>.OnDisable(this);
    }
	
    public static void ShowMessage(string text)
    {
        if (Singleton<MessagePopup>.Instance != null)
            Singleton<MessagePopup>.Instance.popup.ShowMessage(text, null);
    }

    public static void ShowMessage(string text, Action callback)
    {
        if (Singleton<MessagePopup>.Instance != null)
            Singleton<MessagePopup>.Instance.popup.ShowMessage(text, callback);
    }

    public static void ShowMessage(Action callback, string format, params object[] param)
    {
        if (Singleton<MessagePopup>.Instance != null)
        {
            // The format overloads check the instance first, so string.Format is skipped when
            // nothing can display the result.
            ShowMessage(string.Format(format, param), callback);
        }
    }

    public static void EnqueueMessage(string text)
    {
        if (Singleton<MessagePopup>.Instance != null)
            Singleton<MessagePopup>.Instance.popup.EnqueueMessage(text, null);
    }

    public static void EnqueueMessage(string text, Action callback)
    {
        if (Singleton<MessagePopup>.Instance != null)
            Singleton<MessagePopup>.Instance.popup.EnqueueMessage(text, callback);
    }

    public static void EnqueueMessage(Action callback, string format, params object[] param)
    {
        if (Singleton<MessagePopup>.Instance != null)
        {
            EnqueueMessage(string.Format(format, param), callback);
        }
    }
}
