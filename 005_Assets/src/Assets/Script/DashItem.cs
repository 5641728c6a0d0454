/*
 * Item pickup whose class only sets its type to OT_DashItem.
 */
using UnityEngine;

public class DashItem : ItemObj
{
    public DashItem()
    {
        TypeObj = (int)Obj_Type.OT_DashItem;
    }
}
