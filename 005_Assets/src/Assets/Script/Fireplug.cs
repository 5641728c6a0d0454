/*
 * Obstacle that takes its sprite from the object assigned to aniID during Init.
 */
using UnityEngine;

public class Fireplug : obstacle{

	public Fireplug(){
		TypeObj = (int)Obj_Type.OT_Fireplug;
	}

    public GameObject aniID;
    
    public override void Init()
    {
        base.Init();

        Sprite = aniID.GetComponent<tk2dSprite>();
    }
}
