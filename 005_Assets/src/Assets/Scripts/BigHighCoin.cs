/*
 * Big high coin; the constructor only sets its pool type to OT_BigHighCoin.
 */
using UnityEngine;
using LitJson;

public class BigHighCoin : BigBaseCoin
{	
	public BigHighCoin()
	{
		TypeObj = (int)Obj_Type.OT_BigHighCoin;
	}
}
