/*
 * Plays a popup's open and close animation and reports when it ends through OnOpenFinished and
 * OnCloseFinished. Open and Close pick an animation from Transition. FrontBack scales the
 * "MoveSet" child between half size and full size, UpDown slides it in from below and nudges it on
 * close, and None fires the callback at once. The background fade runs on the "Sprite (Modal)"
 * child when one exists. Completion comes back through iTween's oncomplete, which calls
 * OnOpenCompleteTransition or OnCloseCompleteTransition by name on this GameObject. If there is no
 * MoveSet child, the callback fires immediately.
 */
using UnityEngine;

public class DozerPopupTransition : MonoBehaviour {

	public enum TransitionType
	{
		None,
		FrontBack,
		UpDown
	}

	/// <summary>
	/// Left at None, Open and Close animate nothing and only invoke the finish delegate.
	/// </summary>
	public TransitionType Transition = TransitionType.None;
	public delegate void OnFinishDelegate();

	/// <summary>
	/// Invoked when a close finishes, or at once when there is nothing to animate.
	/// </summary>
	public OnFinishDelegate	OnCloseFinished;
	public OnFinishDelegate OnOpenFinished;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void Open()
	{
		switch(Transition)
		{
			case TransitionType.FrontBack:
			ScaleFrontBack(true);
			break;
			case TransitionType.UpDown:
			MoveFrom(true);
			break;
			default:
			if(OnOpenFinished != null)
				OnOpenFinished();
			break;
		}
	}

	public void Close()
	{
		switch(Transition)
		{
			case TransitionType.FrontBack:
			ScaleFrontBack(false);
			break;
			case TransitionType.UpDown:
			// Close passes true here, so the vertical move is negative.
			MoveBy(true);
			break;
			default:
			if(OnCloseFinished != null)
				OnCloseFinished();
			break;
		}
	}

	private void BgFade(bool fadeIn)
	{
		// Move transitions fade over 0.5 s; FrontBack passes 0.3 s so the fade matches its scale
		// tween.
		BgFade(fadeIn, 0.5f);
	}

	private void BgFade(bool fadeIn, float duration)
	{
		// 배경 처리
		Transform bgSprite = gameObject.transform.FindChild("Sprite (Modal)");
		if(null == bgSprite)
			return;

		if(fadeIn)
		{
			// The alpha is reset to 0 before tweening to 0.8, so every open fades in from fully
			// transparent. A fade-out tweens from the current alpha down to 0.
			bgSprite.GetComponent<UISprite>().color = new Color(255, 255, 255, 0);
			TweenAlpha.Begin(bgSprite.gameObject, duration, 0.8f);
		}else{
			TweenAlpha.Begin(bgSprite.gameObject, duration, 0.0f);
		}
	}

	private void MoveFrom(bool up)
	{
		// 배경 처리
		BgFade(true);

		Transform moveSetTransform = gameObject.transform.FindChild("MoveSet");
		GameObject moveSet = null != moveSetTransform ? moveSetTransform.gameObject : null;
		if(null == moveSet)
		{
			// Without a MoveSet child the open counts as finished at once, so callers are never
			// left waiting.
			OnOpenCompleteTransition();
			return;
		}

		int moveValue = 1200;
		int moveSpeed = moveValue * 2;
		if(up)
			moveValue *= -1;

		// MoveFrom animates from the given y back to the current position, so the position is
		// reset to zero first to make zero the resting point.
		moveSet.transform.localPosition = Vector3.zero;
		iTween.MoveFrom(moveSet, iTween.Hash( "y", moveValue, 
		                                         "speed", moveSpeed, 
		                                         "islocal", true,
		                                         "easetype", iTween.EaseType.spring,
		                                         "oncomplete", "OnOpenCompleteTransition",
		                                         "oncompletetarget", gameObject));
	}

	private void MoveBy(bool down)
	{
		BgFade(false);

		Transform moveSetTransform = gameObject.transform.FindChild("MoveSet");
		GameObject moveSet = null != moveSetTransform ? moveSetTransform.gameObject : null;
		if(null == moveSet)
		{
			OnCloseCompleteTransition();
			return;
		}

		int moveValue = 2;
		if(down)
			moveValue *= -1;

		moveSet.transform.localPosition = Vector3.zero;
		iTween.MoveBy(moveSet, iTween.Hash( "y", moveValue, 
		                                         "speed", 5,
		                                         "easetype", iTween.EaseType.easeInBack,
		                                         "oncomplete", "OnCloseCompleteTransition",
		                                         "oncompletetarget", gameObject));
	}

	private void ScaleFrontBack(bool front)
	{
		BgFade(front, 0.3f);

		Transform moveSetTransform = gameObject.transform.FindChild("MoveSet");
		GameObject moveSet = null != moveSetTransform ? moveSetTransform.gameObject : null;
		if(null == moveSet)
		{
			if(front)
				OnOpenCompleteTransition();
			else
				OnCloseCompleteTransition();
			return;
		}
		
		// Used only by the close branch as the target scale.
		Vector3 half = new Vector3(0.5f, 0.5f, 0.5f);
		if(front)
		{
			// Each open starts from half scale and springs up to full size over 0.3 s; a close
			// does the reverse.
			moveSet.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
			iTween.ScaleTo(moveSet, iTween.Hash( "scale", Vector3.one, 
			                                      "time", 0.3f,
			                                      "easetype", iTween.EaseType.spring,
			                                      "oncomplete", "OnOpenCompleteTransition",
			                                      "oncompletetarget", gameObject));
		}
		else
		{
			moveSet.transform.localScale = Vector3.one;
			iTween.ScaleTo(moveSet, iTween.Hash( "scale", half, 
			                                     "time", 0.3f,
			                                     "easetype", iTween.EaseType.spring,
			                                     "oncomplete", "OnCloseCompleteTransition",
			                                     "oncompletetarget", gameObject));
		}
	}

	private void OnOpenCompleteTransition()
	{
		if(OnOpenFinished != null)
			OnOpenFinished();
	}

	private void OnCloseCompleteTransition()
	{
		if(OnCloseFinished != null)
		   OnCloseFinished();
	}
}
