/*
 * Item pickup whose class only sets its type to OT_Giant.
 */
using UnityEngine;

public class Giant : ItemObj
{
    public Giant()
    {
        TypeObj = (int)Obj_Type.OT_Giant;
    }
}
