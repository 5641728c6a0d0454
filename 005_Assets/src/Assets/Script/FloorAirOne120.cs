/*
 * Earth piece that only sets its object type to OT_AIRFloorOne120.
 */
using UnityEngine;

public class FloorAirOne120 : Earth
{
    public FloorAirOne120()
    {
        TypeObj = (int)Obj_Type.OT_AIRFloorOne120;
    }
}
