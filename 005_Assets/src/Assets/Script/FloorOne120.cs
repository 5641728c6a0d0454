/*
 * Earth piece that only sets its object type to OT_FloorOne120.
 */
using UnityEngine;

public class FloorOne120 : Earth
{
    public FloorOne120()
    {
        TypeObj = (int)Obj_Type.OT_FloorOne120;
    }
}
