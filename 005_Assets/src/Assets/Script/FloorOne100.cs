/*
 * Earth piece that only sets its object type to OT_FloorOne100.
 */
using UnityEngine;

public class FloorOne100 : Earth
{
    public FloorOne100()
    {
        TypeObj = (int)Obj_Type.OT_FloorOne100;
    }
}
