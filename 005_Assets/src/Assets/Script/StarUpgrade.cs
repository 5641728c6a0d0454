using UnityEngine;

public class StarUpgrade : ItemObj
{
	public StarUpgrade()
	{
		TypeObj = (int)Obj_Type.OT_StarUpgrade;
	}
}
