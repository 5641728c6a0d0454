/*
 * Earth piece that only sets its object type to OT_FloorBack.
 */
using UnityEngine;

public class FloorBack : Earth
{
    public FloorBack()
    {
        TypeObj = (int)Obj_Type.OT_FloorBack;
    }
}
