/*
 * Earth piece that only sets its object type to OT_FloorBack1.
 */
using UnityEngine;

public class FloorBack1 : Earth
{
    public FloorBack1()
    {
        TypeObj = (int)Obj_Type.OT_FloorBack1;
    }
}
