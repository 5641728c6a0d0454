/*
 * Sets up a runner as the MOON character. It assigns the type and character IDs before base.Init,
 * then sets the prefab path and loads the character.
 */
using UnityEngine;


public class AI_MOON : AI_Runner
{

    public AI_MOON()
    {
        TypeObj = ObjectType.Type_AI_MOON;
        Charactor = Charactor_TYPE.PC_MOON;

    }
    // Use this for initialization
    public override void Init()
    {
        TypeObj = ObjectType.Type_AI_MOON;
        Charactor = Charactor_TYPE.PC_MOON;
        base.Init();
        tempFilePath = "Prefabs1/Char/Moon42000";
        LoadCharacter();
    }


}
