/*
 * Sets up a runner as the BROWN character. It assigns the type and character IDs before base.Init,
 * then sets the prefab path and loads the character.
 */
using UnityEngine;


public class AI_BROWN : AI_Runner
{

    public AI_BROWN()
    {
        TypeObj = ObjectType.Type_AI_BROWN;
        Charactor = Charactor_TYPE.PC_BROWN;

    }
    // Use this for initialization
    public override void Init()
    {
        TypeObj = ObjectType.Type_AI_BROWN;
        Charactor = Charactor_TYPE.PC_BROWN;
        base.Init();
        tempFilePath = "Prefabs1/Char/Brown40000";
        LoadCharacter();
    }





}
