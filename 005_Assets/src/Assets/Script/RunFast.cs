using UnityEngine;

public class RunFast : ItemObj
{
	public RunFast()
	{
		TypeObj = (int)Obj_Type.OT_RunFast;
	}
}
