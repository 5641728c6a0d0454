/*
 * Fever letter pickup bound to slot 4 of gameInfo.feverUI.
 */
using UnityEngine;

public class FEVER_4R : FEVER {

	public FEVER_4R(){
        TypeObj = (int)Obj_Type.OT_FEVER_4R;
        
	}

    public override void ReStart()
    {
        base.ReStart();
        feverUI = gameInfo.feverUI[4];
    }
}
