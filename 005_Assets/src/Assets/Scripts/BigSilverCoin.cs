/*
 * Big silver coin; the constructor only sets its pool type to OT_BigSilverCoin.
 */
using UnityEngine;
using LitJson;

public class BigSilverCoin : BigBaseCoin
{	
	public BigSilverCoin()
	{
		TypeObj = (int)Obj_Type.OT_BigSilverCoin;
	}
}
