/*
 * Bronze coin, a Jewel whose constructor only sets its pool type to OT_BronzeCoin.
 */
using UnityEngine;
using LitJson;

public class BronzeCoin : Jewel
{
	public BronzeCoin()
	{
		TypeObj = (int)Obj_Type.OT_BronzeCoin;
	}
}
