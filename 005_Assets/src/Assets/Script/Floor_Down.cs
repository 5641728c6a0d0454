/*
 * Animated piece that only sets its object type to OT_Floor_Down.
 */
using UnityEngine;

public class Floor_Down : BaseObjUnityAni
{
    public Floor_Down()
    {
        TypeObj = (int)Obj_Type.OT_Floor_Down;
    }
}
