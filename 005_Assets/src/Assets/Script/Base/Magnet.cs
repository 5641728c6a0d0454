/*
 * Pickup item whose constructor marks it with the magnet object type.
 */
using GameDefine;
using UnityEngine;


public class Magnet : ItemObj
{

    public Magnet()
	{
        TypeObj = (int)BaseObject.Obj_Type.OT_Magnet;
	}

}
