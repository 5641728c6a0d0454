/*
 * Animated piece that only sets its object type to OT_FloorAir_Up.
 */
using UnityEngine;

public class FloorAir_Up : BaseObjUnityAni
{
    public FloorAir_Up()
    {
        TypeObj = (int)Obj_Type.OT_FloorAir_Up;
    }
}
