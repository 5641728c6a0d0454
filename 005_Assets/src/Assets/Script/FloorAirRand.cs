/*
 * Earth piece that only sets its object type to OT_AIRFloorRand.
 */
using UnityEngine;

public class FloorAirRand : Earth
{
    public FloorAirRand()
    {
        TypeObj = (int)Obj_Type.OT_AIRFloorRand;
    }
}
