/*
 * Item pickup whose class only sets its type to OT_CoinUpgrade.
 */
using UnityEngine;

public class CoinUpgrade : ItemObj{

	public CoinUpgrade(){
		TypeObj = (int)Obj_Type.OT_CoinUpgrade;
	}
}
