// Stand-in for NGUI: UIDraggablePanel (2.x), a scrolled panel: moving it shifts its transform and clip region.
using UnityEngine;

public class UIDraggablePanel : MonoBehaviour
{
	UIPanel mPanel;
	bool mHasStart;
	Vector3 mStartPos;
	Vector4 mStartClip;

	public Vector3 currentMomentum = Vector3.zero;
	public float momentumAmount = 35f;

	public UIPanel panel
	{
		get
		{
			if (mPanel == null)
			{
				mPanel = GetComponent<UIPanel>();
			}
			return mPanel;
		}
	}

	// Moves the content by the offset; the clip region moves back so the panel itself stays in place.
	public void MoveRelative(Vector3 relative)
	{
		if (!mHasStart)
		{
			mHasStart = true;
			mStartPos = transform.localPosition;
			mStartClip = panel != null ? panel.clipRange : Vector4.zero;
		}
		transform.localPosition += relative;
		if (panel != null)
		{
			Vector4 cr = panel.clipRange;
			cr.x -= relative.x;
			cr.y -= relative.y;
			panel.clipRange = cr;
		}
	}

	// Back to where the content was before it was first moved.
	public void ResetPosition()
	{
		currentMomentum = Vector3.zero;
		SpringPanel sp = GetComponent<SpringPanel>();
		if (sp != null)
		{
			sp.enabled = false;
		}
		if (mHasStart)
		{
			transform.localPosition = mStartPos;
			if (panel != null)
			{
				panel.clipRange = mStartClip;
			}
		}
	}
}
