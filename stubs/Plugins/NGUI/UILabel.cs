// Stand-in for NGUI: UILabel, with the game's patches currency and SetCurrency.
using System.Globalization;
using UnityEngine;

public class UILabel : UIWidget
{
	string mText = "";

	public bool supportEncoding = true;

	public string text
	{
		get { return mText; }
		set { mText = value ?? ""; }
	}

	// Patch: shows the number as currency, e.g. 1234 as "1,234".
	public int currency
	{
		set { text = FormatCurrency(value); }
	}

	// Patch: the number as currency with a unit before (unitFirst) or after it; a null unit shows the number alone.
	public void SetCurrency(int value, string unit, bool unitFirst)
	{
		string number = FormatCurrency(value);
		if (string.IsNullOrEmpty(unit))
		{
			text = number;
		}
		else
		{
			text = unitFirst ? unit + number : number + unit;
		}
	}

	static string FormatCurrency(int value)
	{
		return value.ToString("#,##0", CultureInfo.InvariantCulture);
	}
}
