using UnityEngine;

// The value of a UIButtonCell: its label, the method its click sends to the target, the data it carries and
// whether it is toggled on.
public class UIButtonCellData {
	public string label;
	public GameObject target;
	public string method;
	public object data;
	public bool toggled;

	public UIButtonCellData(object data) {
		this.data = data;
	}

	public UIButtonCellData(string label, GameObject target, string method, object data, bool toggled) {
		this.label = label;
		this.target = target;
		this.method = method;
		this.data = data;
		this.toggled = toggled;
	}
}
