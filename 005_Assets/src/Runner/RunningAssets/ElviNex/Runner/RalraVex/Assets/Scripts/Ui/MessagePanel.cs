using UnityEngine;

// A brief notice (the UiPanelManager's "MessagePanel"): shows a message for `duration` seconds, then hides.
public class MessagePanel : BasePanel {
	public UISysFontLabel label;
	public float duration = 2f;

	public override void Init() {
	}

	public void ShowMessage(string text) {
		label.text = text;
		ShowPanel();
		CancelInvoke("HidePanel");
		Invoke("HidePanel", duration);
	}

	protected override void OnShowBegin() {
	}

	protected override void OnShowEnd() {
	}

	protected override void OnHideBegin() {
	}

	protected override void OnHideEnd() {
	}
}
