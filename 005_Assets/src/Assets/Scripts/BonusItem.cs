/*
 * Bonus pickup item; the constructor only sets its pool type to OT_BonusItem.
 */
using UnityEngine;
using LitJson;

public class BonusItem : ItemObj
{
	public BonusItem()
	{
		TypeObj = (int)Obj_Type.OT_BonusItem;
	}
}
