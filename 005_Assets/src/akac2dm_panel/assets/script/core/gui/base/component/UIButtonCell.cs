using UnityEngine;

// A button in a grid cell: shows a UIButtonCellData's label and toggle; a click (NGUI's OnClick) toggles it and
// sends the data's method to its target with this button's GameObject, or, when the data names no target, the
// data's value to the target and function this button names.
public class UIButtonCell : UIGridCell {
	public UILabel label;
	public GameObjectSwitch toggle;
	public GameObject target;
	public string functionName;
	private UIButtonCellData data;

	public override void SetCell(object val, string color) {
		data = (UIButtonCellData)val;
		if (label != null && data.label != null)
			label.text = color + data.label;
		if (toggle != null)
			toggle.Set(data.toggled);
	}

	void OnClick() {
		if (data == null)
			return;
		if (toggle != null) {
			toggle.Toggle();
			data.toggled = toggle.IsOn();
		}
		if (data.target != null && !string.IsNullOrEmpty(data.method))
			data.target.SendMessage(data.method, gameObject, SendMessageOptions.DontRequireReceiver);
		else if (target != null && !string.IsNullOrEmpty(functionName))
			target.SendMessage(functionName, data.data, SendMessageOptions.DontRequireReceiver);
	}
}
