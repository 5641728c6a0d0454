/*
 * Sets up the CONY runner: IDs before base.Init, then prefab path and LoadCharacter. TutorialInit
 * places it at a fixed starting point.
 */
using UnityEngine;


public class AI_CONY : AI_Runner
{

    private AI_CONY()
    {
        TypeObj = ObjectType.Type_AI_CONY;
        Charactor = Charactor_TYPE.PC_CONY;

    }

    public override void Init()
    {
        TypeObj = ObjectType.Type_AI_CONY;
        Charactor = Charactor_TYPE.PC_CONY;
        base.Init();

        tempFilePath = "Prefabs1/Char/Cony41000";
        LoadCharacter();
    }



    //----------
    //--
    public void TutorialInit()
    {
        t.position = new Vector3(-200.0f, 150.0f, -10.0f);
    }
}
