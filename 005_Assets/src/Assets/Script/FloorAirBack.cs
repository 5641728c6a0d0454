/*
 * Earth piece that only sets its object type to OT_AIRFloorBack.
 */
using UnityEngine;

public class FloorAirBack : Earth
{
    public FloorAirBack()
    {
        TypeObj = (int)Obj_Type.OT_AIRFloorBack;
    }
}
