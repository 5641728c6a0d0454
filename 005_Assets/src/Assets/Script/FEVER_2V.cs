/*
 * Fever letter pickup bound to slot 2 of gameInfo.feverUI.
 */
using UnityEngine;

public class FEVER_2V : FEVER {

	public FEVER_2V(){
		TypeObj = (int)Obj_Type.OT_FEVER_2V;
	}

    public override void ReStart()
    {
        base.ReStart();
        feverUI = gameInfo.feverUI[2];
    }
}
