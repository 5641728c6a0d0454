/*
 * Earth piece that only sets its object type to OT_Floor.
 */
using UnityEngine;

public class Floor : Earth
{
    public Floor()
    {
        TypeObj = (int)Obj_Type.OT_Floor;
    }
}
