// Stand-in for NGUI: UIInput (2.x), a text field, with the game's patch sysFontLabel (the label showing its text).
// Typed text comes as NGUI's OnInput message; a line end submits it.
using UnityEngine;

public class UIInput : MonoBehaviour
{
	public delegate void OnSubmit(string inputString);

	public OnSubmit onSubmit;
	public UISysFontLabel sysFontLabel;
	public string text = "";

	bool mSelected;

	public void OnSelect(bool isSelected)
	{
		mSelected = isSelected;
	}

	void OnInput(string input)
	{
		if (!enabled || !mSelected)
		{
			return;
		}
		foreach (char c in input)
		{
			if (c == '\n' || c == '\r')
			{
				if (onSubmit != null)
				{
					onSubmit(text);
				}
			}
			else
			{
				text += c;
			}
		}
	}
}
