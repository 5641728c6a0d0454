/*
 * Fever letter pickup bound to slot 0 of gameInfo.feverUI.
 */
using UnityEngine;

public class FEVER_0F : FEVER {

	public FEVER_0F(){
		TypeObj = (int)Obj_Type.OT_FEVER_0F;
	}

    public override void ReStart()
    {
        base.ReStart();
        feverUI = gameInfo.feverUI[0];
    }
}
