/*
 * Fever letter pickup bound to slot 1 of gameInfo.feverUI.
 */
using UnityEngine;

public class FEVER_3E : FEVER {

	public FEVER_3E(){
		TypeObj = (int)Obj_Type.OT_FEVER_3E;
	}

    public override void ReStart()
    {
        base.ReStart();
        feverUI = gameInfo.feverUI[1];
    }
}
