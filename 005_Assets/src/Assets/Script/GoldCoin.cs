/*
 * Jewel pickup whose class only sets its type to OT_GoldCoin.
 */
using UnityEngine;

public class GoldCoin : Jewel
{
    public GoldCoin()
    {
        TypeObj = (int)Obj_Type.OT_GoldCoin;
    }
}
