/*
 * Keeps one registered instance while enabled, so the static ShowMessage can reach it and silently
 * does nothing when there is none. Choosing OK opens the market link and sends a completion
 * request for the review mission. Cancel does nothing.
 */
using common.util;
using DaldaRo;
using UnityEngine;

public class ReviewPopup : MonoBehaviour
{
	public PopupBehaviour popup;

	private System.Action ok;

	private System.Action cancel;

	private void OnEnable()
	{
		common.util.Singleton<ReviewPopup>.OnEnable(this);
	}

	private void OnDisable()
	{
		common.util.Singleton<ReviewPopup>.OnDisable(this);
	}

	private static void GoToURL()
	{
		Application.OpenURL(GameData.marketAppLink);
		Mission mission = MissionManager.Instance[MissionManager.REVIEW];
		MissionCompleteRequest missionCompleteRequest = new MissionCompleteRequest(mission);
		missionCompleteRequest.Send(Rev_ReviewMission);
	}

	private static void Rev_ReviewMission()
	{
	}

	private static void OnCancelFunc()
	{
	}

	public static void ShowMessage(string text)
	{
		if (common.util.Singleton<ReviewPopup>.Instance != null)
		{
			common.util.Singleton<ReviewPopup>.Instance.ShowMessageImpl(text, GoToURL, OnCancelFunc);
		}
	}

	private void ShowMessageImpl(string text, System.Action okFunc, System.Action cancelFunc)
	{
		popup.labelObj.text = text;
		ok = okFunc;
		cancel = cancelFunc;
		// The popup gets the callbacks directly; the ok and cancel fields only keep a copy.
		popup.EnqueueMessage(text, okFunc, cancelFunc);
	}
}
