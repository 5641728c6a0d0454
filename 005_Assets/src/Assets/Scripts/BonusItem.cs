using UnityEngine;
using LitJson;
using common.serialize;
using RankingNguiExtension;

public class BonusItem : ItemObj
{
	public BonusItem()
	{
		TypeObj = (int)Obj_Type.OT_BonusItem;
	}
}
