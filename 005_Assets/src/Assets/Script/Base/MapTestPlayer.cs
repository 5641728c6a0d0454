/*
 * Player for map testing that treats the character argument directly as a Resources path. It
 * instantiates that prefab under this object at local origin, keeps its BoneAnimation, then loads
 * abilities.
 */
using UnityEngine;
using SmoothMoves;
using GameDefine;


public class MapTestPlayer : Player
{
    protected override void OnLoadCharacter(string character)
    {
        GameObject obj = (GameObject)Resources.Load(character, typeof(GameObject));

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

}
