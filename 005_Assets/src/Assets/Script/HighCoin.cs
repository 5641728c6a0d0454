/*
 * Jewel pickup whose class only sets its type to OT_HighCoin.
 */
using UnityEngine;

public class HighCoin : Jewel
{
	public HighCoin()
	{
		TypeObj = (int)Obj_Type.OT_HighCoin;
	}
}
