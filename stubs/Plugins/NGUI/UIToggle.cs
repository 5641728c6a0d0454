// Stand-in for NGUI: UIToggle, a checkbox (holds its state).
using UnityEngine;

public class UIToggle : MonoBehaviour
{
	public bool value;

	public bool isChecked
	{
		get { return value; }
		set { this.value = value; }
	}
}
