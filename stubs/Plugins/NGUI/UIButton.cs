// Stand-in for NGUI: UIButton, with the game's patches label and SetEnabled.
using UnityEngine;

public class UIButton : MonoBehaviour
{
	UILabel mLabel;

	public Color defaultColor = Color.white;

	// A button takes touches while its collider is on.
	public bool isEnabled
	{
		get
		{
			Collider col = GetComponent<Collider>();
			return col != null && col.enabled;
		}
		set
		{
			Collider col = GetComponent<Collider>();
			if (col != null)
			{
				col.enabled = value;
			}
		}
	}

	// Patch: the button's own label, its child UILabel.
	public UILabel label
	{
		get
		{
			if (mLabel == null)
			{
				mLabel = GetComponentInChildren<UILabel>();
			}
			return mLabel;
		}
	}

	// Patch: turns the button (its collider) on or off.
	public void SetEnabled(bool enable)
	{
		isEnabled = enable;
	}
}
