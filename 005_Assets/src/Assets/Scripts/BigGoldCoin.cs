/*
 * Big gold coin; the constructor only sets its pool type to OT_BigGoldCoin.
 */
using UnityEngine;
using LitJson;

public class BigGoldCoin : BigBaseCoin
{	
	public BigGoldCoin()
	{
		TypeObj = (int)Obj_Type.OT_BigGoldCoin;
	}
}
