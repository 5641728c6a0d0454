// Stand-in for NGUI: UIWidget, the base of every drawn element (holds its color; nothing is drawn).
using UnityEngine;

public abstract class UIWidget : MonoBehaviour
{
	Color mColor = Color.white;

	public Color color
	{
		get { return mColor; }
		set { mColor = value; }
	}

	public float alpha
	{
		get { return mColor.a; }
		set
		{
			Color c = mColor;
			c.a = value;
			mColor = c;
		}
	}

	public virtual Material material
	{
		get { return null; }
		set { }
	}

	// The widget's size comes from its art, which the stand-in doesn't have.
	public virtual void MakePixelPerfect()
	{
	}
}
