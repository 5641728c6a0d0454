/*
 * Runner character for map testing whose object type, character kind and prefab name come from
 * inspector fields. Init copies them in, then loads the animation prefab from Resources and
 * parents it under this object.
 */
using UnityEngine;
using SmoothMoves;
using GameDefine;


public class MapTestCharacter : AI_Runner
{
    public Obj_Type tempType;

    public Charactor_TYPE charType;
    public string charStr;

    public override void Init()
    {
        // Both values are assigned before base.Init runs.
        TypeObj = (int)tempType;
        Charactor = charType;

        base.Init();
        tempFilePath = "Prefabs1/Ani/" + charStr;

        // When FullSet has at least three characters, the path is built from it instead of
        // charStr.
        if(gameInfo.FullSet !=  null && gameInfo.FullSet.Length >= 3)
        {
            tempFilePath = "Prefabs1/Ani/" + "Cony41" +
                gameInfo.FullSet;
        }


        LoadCharacter();
    }

    public void TutorialInit()
    {
        t.position = new Vector3(-200, 150, -10);
    }




    /// <summary>
    /// Loads from tempFilePath; the character argument appears only in the error log. The instance
    /// sits at this object's local origin and supplies the BoneAnimation.
    /// </summary>
    protected override void OnLoadCharacter(string character)
    {
        GameObject obj = (GameObject)Resources.Load(tempFilePath, typeof(GameObject));

        if (obj == null)
        {
            Debug.LogError("animation is null : " + character);
        }

        GameObject obj2 = GameObjectExtMethod.Instantiate(obj, Vector3.zero, Quaternion.identity);
        obj2.transform.parent = this.gameObject.transform;

        _boneAnimation = obj2.GetComponent<BoneAnimation>();
        obj2.transform.localPosition = Vector3.zero;

        InitLoadAbility();
    }

    protected override void InitLoadAbility()
    {
        base.InitLoadAbility();
    }
}
