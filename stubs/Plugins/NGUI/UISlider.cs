// Stand-in for NGUI: UISlider (2.x), with the game's patch SetSize.
using UnityEngine;

public class UISlider : MonoBehaviour
{
	float mValue = 1f;

	public Transform thumb;
	public Transform background;
	public Vector2 fullSize = Vector2.zero;

	public float sliderValue
	{
		get { return mValue; }
		set { mValue = Mathf.Clamp01(value); }
	}

	// Nothing is drawn: the value is already held.
	public void ForceUpdate()
	{
	}

	// Patch: sets the slider's full length.
	public void SetSize(float size)
	{
		fullSize.x = size;
	}
}
