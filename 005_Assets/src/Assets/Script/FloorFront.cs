/*
 * Earth piece that only sets its object type to OT_FloorFront.
 */
using UnityEngine;

public class FloorFront : Earth
{
    public FloorFront()
    {
        TypeObj = (int)Obj_Type.OT_FloorFront;
    }
}
