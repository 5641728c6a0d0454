/*
 * Earth piece that only sets its object type to OT_AIRFloor.
 */
using UnityEngine;

public class FloorAir : Earth
{
    public FloorAir()
    {
        TypeObj = (int)Obj_Type.OT_AIRFloor;
    }
}
