/*
 * Fever letter pickup bound to slot 3 of gameInfo.feverUI.
 */
using UnityEngine;

public class FEVER_1E : FEVER {

	public FEVER_1E(){
		TypeObj = (int)Obj_Type.OT_FEVER_1E;
	}

    public override void ReStart()
    {
        base.ReStart();
        feverUI = gameInfo.feverUI[3];
    }
}
