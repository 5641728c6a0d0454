/*
 * Base for UI panels that move through a show/hide cycle tracked by step: ShowBegin, Showing,
 * HideBegin, Hidden. SetVisible runs the begin hook and then either plays an iTween transition,
 * whose completion callback finishes the step, or finishes the step at once. Finishing calls the
 * end hook and activates or deactivates the GameObject. Init runs once, before the first show.
 * DispatchPendingEvent completes any half-finished step before a new one starts or when the object
 * is disabled, so end hooks still fire.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public abstract class BasePanel : CachedBehaviour
{
	const float WIDTH = 960;	// UIRoot.activeHeight* (4/3f)
	const float HEIGHT = 640;	// UIRoot.activeHeight

	/// <summary>
	/// Filled on first use by Panels and includes inactive children.
	/// </summary>
	UIPanel[] panels;
	public iTweenPath showAnim;
	public iTweenPath hideAnim;
	public enum TransitionType
	{
		None,
		FrontBack,
		UpDown,
	}
	public TransitionType Transition = TransitionType.None;

	public static common.log.Logger log = common.log.LogManager.GetLogger (typeof(BasePanel));

	public abstract void Init ();
	protected abstract void OnShowBegin ();
	protected abstract void OnShowEnd ();
	protected abstract void OnHideBegin ();
	protected abstract void OnHideEnd ();

	/// <summary>
	/// Makes Init run just once, whichever path shows the panel first.
	/// </summary>
	bool start = false;
	PanelStep step = PanelStep.Hidden;

	void Start ()
	{
		if (!start) {
			start = true;
			Init ();
		}
		// OnEnable does not show the panel before Start has run, so the first show happens here.
		ShowPanel ();
	}

	protected UIPanel[] Panels {
		get {
			if (panels == null) {
				panels = GetComponentsInChildren<UIPanel> (true);
			}
			return panels;
		}
	}

	IEnumerator ShowPanelCo ()
	{
		yield return new WaitForEndOfFrame ();
		ShowPanel ();
	}

	public virtual void ShowPanel ()
	{
		if (!start) {
			start = true;
			Init ();
		}
		SetVisible (true);
	}

	public virtual void HidePanel ()
	{
		SetVisible (false);
	}

	public void SetVisible (bool visible)
	{
		SetVisible (visible, true);
	}

	public void SetVisible (bool visible, bool gradually)
	{
		// A request in the current direction is ignored, even if its transition has not finished
		// yet.
		if (step.IsShowing () == visible) {
			return;	// 보이고, 숨기기가 완성되지 않았다.
		}
		if (visible) {
			// Finishes any unfinished hide or show first, so its end hook fires before the
			// opposite direction begins.
			DispatchPendingEvent ();
			step = PanelStep.ShowBegin;
			gameObject.SetActive (true);
			OnShowBegin ();
			if (Transition != TransitionType.None) {
				Open ();
			} else {
				OnPanelShow (null);
			}
		} else {
			DispatchPendingEvent ();
			step = PanelStep.HideBegin;
			OnHideBegin ();
			if (Transition != TransitionType.None) {
				Close ();
			} else {
				OnPanelHide (null);
			}
		}
	}

	protected void BeginTweenAlpha (float duration, bool show, UITweener.OnFinished endFunc)
	{
		for (int i = 0; i < Panels.Length; i++) {
			GameObject go = Panels [i].gameObject;
			// Only the first panel's tween gets the finish callback, so endFunc runs once for the
			// whole group.
			BeginTweenAlpha (go, duration, show, i == 0 ? endFunc : null);
		}
	}

	public static void BeginTweenAlpha (GameObject go, float duration, bool show, UITweener.OnFinished endFunc)
	{
		// The same tweener component is reused, and its old callbacks are cleared so earlier
		// listeners do not fire again.
		TweenAlpha tweener = common.util.ComponentUtil.GetComponent<TweenAlpha> (go);
		tweener.duration = duration;
		tweener.style = UITweener.Style.Once;
		if (show) {
			tweener.from = 0;
			tweener.to = 1;
		} else {
			tweener.from = 1;
			tweener.to = 0;
		}
		tweener.eventReceiver = null;
		tweener.callWhenFinished = null;
		tweener.onFinished = endFunc;
		tweener.Reset ();
		tweener.enabled = true;
	}
	
	public static void BeginTweenColor (UIWidget widget, float duration, Color to, UITweener.OnFinished endFunc)
	{
		TweenColor tweener = common.util.ComponentUtil.GetComponent<TweenColor> (widget.gameObject);
		tweener.duration = duration;
		tweener.style = UITweener.Style.Once;
		tweener.from = widget.color;
		tweener.to = to;
		tweener.eventReceiver = null;
		tweener.callWhenFinished = null;
		tweener.onFinished = endFunc;
		tweener.Reset ();
		tweener.enabled = true;
	}

	void OnPanelShow ()
	{
		OnPanelShow (null);
	}

	void OnPanelShow (UITweener tween)
	{
		OnShowEnd ();
		step = PanelStep.Showing;
		gameObject.SetActive (true);
	}

	void OnPanelHide ()
	{
		OnPanelHide (null);
	}

	void OnPanelHide (UITweener tween)
	{
		OnHideEnd ();
		step = PanelStep.Hidden;
		gameObject.SetActive (false);
	}

	protected virtual void OnEnable0 ()
	{
	}

	protected virtual void OnDisable0 ()
	{
	}

	void OnEnable ()
	{
		// OnEnable0 runs even before Start, unlike the show that follows it.
		OnEnable0 ();
		if (!start) {
			return;
		}
		ShowPanel ();
	}

	void OnDisable ()
	{
		OnDisable0 ();
		// A disabled panel cannot finish a tween, so a visible one is marked as hiding and then
		// completed right away by DispatchPendingEvent.
		if (!step.IsHidden ()) {
			step = PanelStep.HideBegin;
			OnHideBegin ();
		}
		DispatchPendingEvent ();
	}

	void DispatchPendingEvent ()
	{
		if (step == PanelStep.HideBegin) {
			OnPanelHide (null);
		} else if (step == PanelStep.ShowBegin) {
			OnPanelShow (null);
		}
	}

	public bool IsVisible ()
	{
		// Follows activity in the hierarchy, not step, so it also reads true during ShowBegin and
		// HideBegin.
		return gameObject.activeInHierarchy;
	}

	public static void SetVisible (GameObject[] obj, bool visible)
	{
		foreach (GameObject child in obj) {
			child.SetActive (visible);
		}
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
			OnPanelShow();
			break;
		}
	}

	public void Close()
	{
		switch(Transition)
		{
		case TransitionType.FrontBack:
			// FrontBack hides at once, without a closing tween.
			OnPanelHide();
			break;
		case TransitionType.UpDown:
			MoveBy(true);
			break;
		default:
			OnPanelHide();
			break;
		}
	}

	void BgFade(bool fadeIn)
	{
		BgFade(fadeIn, 0.5f);
	}
	
	void BgFade(bool fadeIn, float duration)
	{
		// Only panels with a child of this name get the backdrop fade: up to 0.8 alpha on open and
		// down to 0 on close.
		Transform backGround = this.gameObject.transform.FindChild("Sprite (Modal)");
		if(null == backGround)
			return;
		
		if(fadeIn)
		{
			backGround.GetComponent<UISprite>().color = new Color(255,255,255, 0);
			TweenAlpha.Begin(backGround.gameObject, duration, 0.8f);
		}
		else
		{
			TweenAlpha.Begin(backGround.gameObject, duration, 0);
		}
	}
	
	void MoveFrom(bool up)
	{
		BgFade(true);
		
		GameObject go = base.gameObject;
		
		// For up true the panel starts 1200 units below its rest spot and returns at 2400 units
		// per second, about half a second.
		int fromVal = 1200;
		int speed = fromVal*2;
		if(up)
			fromVal *= -1;
		
		// The rest spot is reset to the centre first, so the tween always ends at 0 wherever an
		// earlier close left the panel.
		go.transform.localPosition = new Vector3(0, 0, go.transform.localPosition.z);
		
		iTween.MoveFrom(go, 
			iTween.Hash("y", fromVal, 
				"speed", speed, 
				"islocal", true,
				"easetype", iTween.EaseType.spring, 
				"oncomplete", "OnOpenCompleteTransition", 
				"oncompletetarget", this.gameObject,
				"ignoretimescale", true));
	}
	
	void MoveBy(bool down)
	{
		BgFade(false);
		
		GameObject go = this.gameObject;
		
		int moveVal = 2;
		if(down)
			moveVal *= -1;
		
		go.transform.localPosition = Vector3.zero;
		
		iTween.MoveBy(go, 
			iTween.Hash("y", moveVal, 
				"speed", 5, 
				"easetype", iTween.EaseType.easeInBack, 
				"oncomplete", "OnCloseCompleteTransition", 
				"oncompletetarget", this.gameObject,
				"ignoretimescale", true));
	}
	
	void ScaleFrontBack(bool front)
	{
		BgFade(front, 0.3f);
		
		GameObject go = this.gameObject;
		
		Vector3 val = new Vector3(0.5f, 0.5f, 0.5f);
		
		if(front)
		{
			go.transform.localScale = val;
			iTween.ScaleTo(go, iTween.Hash("scale", Vector3.one, "time", 0.3f, "easetype", iTween.EaseType.spring, "oncomplete", "OnOpenCompleteTransition", "oncompletetarget", this.gameObject, "ignoretimescale", true));
		}
		else
		{
			go.transform.localScale = Vector3.one;
			iTween.ScaleTo(go, iTween.Hash("scale", val, "time", 0.3f, "easetype", iTween.EaseType.spring, "oncomplete", "OnCloseCompleteTransition", "oncompletetarget", this.gameObject, "ignoretimescale", true));
		}
	}
	
	/// <summary>
	/// iTween calls this by name from the oncomplete settings; if it is renamed, the callback is
	/// dropped silently and step stays at ShowBegin.
	/// </summary>
	void OnOpenCompleteTransition()
	{
		OnPanelShow();
	}
	
	/// <summary>
	/// Called by name the same way after closing tweens; without it step stays at HideBegin.
	/// </summary>
	void OnCloseCompleteTransition()
	{
		OnPanelHide();
	}
}
