/*
 * Earth piece that only sets its object type to OT_FloorRand.
 */
using UnityEngine;

public class FloorRand : Earth
{
    public FloorRand()
    {
        TypeObj = (int)Obj_Type.OT_FloorRand;
    }
}
