/*
 * Registers itself as the single QuitPopup while enabled. The static Open shows a localized quit
 * prompt whose OK quits the application and whose cancel and close run an empty handler. Open does
 * nothing when no instance is enabled.
 */
using System;
using UnityEngine;
using common.util;

public class QuitPopup : MonoBehaviour
{
	public PopupBehaviour popup;
	
	private Action ok;
	private Action cancel;
	
	void OnEnable()
	{
		Singleton<QuitPopup>.OnEnable(this);
	}
	
	void OnDisable()
	{
		Singleton<QuitPopup>.OnDisable(this);
	}
	
	public static void Open()
	{
		if (Singleton<QuitPopup>.Instance != null)
		{
			Singleton<QuitPopup>.Instance.ShowMessageImpl(MessagePool.Get("application quit"), OnPressOk, OnPressCancel, OnPressCancel);
		}
	}
	
	static void OnPressOk()
	{
		Application.Quit();
	}
	
	static void OnPressCancel()
	{

	}
	
	void ShowMessageImpl(string text, Action okFunc, Action cancelFunc, Action closeFunc)
	{
		popup.labelObj.text = text;
		ok = okFunc;
		cancel = cancelFunc;
		popup.ShowMessage(text, okFunc, cancelFunc, closeFunc);
	}
}
