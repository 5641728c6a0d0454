// Stand-in for NGUI: UIButton, with the game's patches label and SetEnabled.
using UnityEngine;

public class UIButton : MonoBehaviour
{
	UILabel mLabel;

	public Color defaultColor = Color.white;

	// Patch: the button's own label, its child UILabel (also while hidden, e.g. a cell filled in an inactive tab).
	public UILabel label
	{
		get
		{
			if (mLabel == null)
			{
				UILabel[] labels = GetComponentsInChildren<UILabel>(true);
				mLabel = labels.Length > 0 ? labels[0] : null;
			}
			return mLabel;
		}
	}

	// Patch: turns the button (its collider) on or off.
	public void SetEnabled(bool enable)
	{
		Collider col = GetComponent<Collider>();
		if (col != null)
		{
			col.enabled = enable;
		}
	}
}
