using System;
using System.Collections.Generic;
using UnityEngine;

// The buttons of a popup. NGUI's button messages call OnClickOk/OnClickCancel/OnClickClose; each hides the popup
// (its PopupBehaviour, or this object when there is none) and then runs the action set for that button.
// methodCall: the buttons' MethodCall components, for callers that hand a parameter to a button's method.
public class Popup : MonoBehaviour {
	public enum Button {
		Ok,
		Cancel,
		Close,
		FIRST,
	}

	public common.util.MethodCall[] methodCall;
	private Dictionary<Button, Action> actions = new Dictionary<Button, Action>();

	public Action this[Button button] {
		get {
			Action action;
			actions.TryGetValue(button, out action);
			return action;
		}
		set { actions[button] = value; }
	}

	public void Open() {
		gameObject.SetActive(true);
	}

	public void Close() {
		Press(Button.Close);
	}

	void OnClickOk() {
		Press(Button.Ok);
	}

	void OnClickCancel() {
		Press(Button.Cancel);
	}

	void OnClickClose() {
		Press(Button.Close);
	}

	private void Press(Button button) {
		PopupBehaviour panel = common.util.TransformUtil.FindComponentUpward<PopupBehaviour>(transform);
		if (panel != null)
			panel.HidePanel();
		else
			gameObject.SetActive(false);
		Action action = this[button];
		if (action != null)
			action();
	}
}
