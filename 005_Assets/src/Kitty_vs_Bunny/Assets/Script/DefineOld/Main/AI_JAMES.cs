/*
 * Sets up a runner as the JAMES character. It assigns the type and character IDs before base.Init,
 * then sets the prefab path and loads the character.
 */
using UnityEngine;


public class AI_JAMES : AI_Runner
{

    public AI_JAMES()
    {
        TypeObj = ObjectType.Type_AI_JAMES;
        Charactor = Charactor_TYPE.PC_JAMES;

    }
    // Use this for initialization
    public override void Init()
    {
        TypeObj = ObjectType.Type_AI_JAMES;
        Charactor = Charactor_TYPE.PC_JAMES;
        base.Init();
        tempFilePath = "Prefabs1/Char/James43000";
        LoadCharacter();
    }
}
