/*
 * Big bronze coin; the constructor only sets its pool type to OT_BigBronezeCoin.
 */
using UnityEngine;
using LitJson;

public class BigBronezeCoin : BigBaseCoin
{
	public BigBronezeCoin()
	{
		TypeObj = (int)Obj_Type.OT_BigBronezeCoin;
	}
}
