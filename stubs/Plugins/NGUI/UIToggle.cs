// Stand-in for NGUI: UIToggle, a checkbox (holds its state); a click flips it and sends it to its eventReceiver's
// functionName (NGUI's OnActivate).
using UnityEngine;

public class UIToggle : MonoBehaviour
{
	public bool value;
	public GameObject eventReceiver;
	public string functionName = "OnActivate";

	public bool isChecked
	{
		get { return value; }
		set { this.value = value; }
	}

	void OnClick()
	{
		if (enabled)
		{
			value = !value;
			if (eventReceiver != null && !string.IsNullOrEmpty(functionName))
			{
				eventReceiver.SendMessage(functionName, value, SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
