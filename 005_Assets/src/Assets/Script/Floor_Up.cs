/*
 * Animated piece that only sets its object type to OT_Floor_Up.
 */
using UnityEngine;

public class Floor_Up : BaseObjUnityAni
{
    public Floor_Up()
    {
        TypeObj = (int)Obj_Type.OT_Floor_Up;
    }
}
