/*
 * Animated piece that only sets its object type to OT_FloorAir_Down.
 */
using UnityEngine;

public class FloorAir_Down : BaseObjUnityAni
{
    public FloorAir_Down()
    {
        TypeObj = (int)Obj_Type.OT_FloorAir_Down;
    }
}
