/*
 * InPutData is a flat record of an object's type and state, position, rotation (x, y, z, w),
 * scale, an id string, child ids and two group numbers. The constructor starts with an empty child
 * list and both group fields at zero.
 */
#region 사용자
using common.util;
#endregion
#region 시스템

using System.Collections.Generic;
using JsonFx.Json;
using UnityEngine;

#endregion

public class InPutData
{
    public int type;
    public int state;

    public float posion_x;
    public float posion_y;
    public float posion_z;
    public float rotation_x;
    public float rotation_y;
    public float rotation_z;
    public float rotation_w;
    public float scale_x;
    public float scale_y;
    public float scale_z;

    public string GameID;
    public List<string> ChildList;

    public int groupID = 0;
    public int groupCnt = 0;

    public InPutData()
    {
        ChildList = new List<string>();
        groupID = 0;
        groupCnt = 0;
    }
}
