// Stand-in for SysFont: UISysFontLabel, a label drawn with the device's system font (holds its text).
using UnityEngine;

public class UISysFontLabel : UIWidget
{
	string mText = "";

	public string text
	{
		get { return mText; }
		set { mText = value ?? ""; }
	}
}
