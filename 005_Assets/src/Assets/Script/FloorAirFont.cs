/*
 * Earth piece that only sets its object type to OT_AIRFloorFront.
 */
using UnityEngine;

public class FloorAirFont : Earth
{
    public FloorAirFont()
    {
        TypeObj = (int)Obj_Type.OT_AIRFloorFront;
    }
}
