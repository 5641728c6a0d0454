using UnityEngine;

/// <summary>
/// 영웅 스킬쓸때 나왔던..
/// </summary>
public class Effect_Hero_Start : BaseParticle
{
    public Effect_Hero_Start()
    {
        // Pool type id that ActiveFalse passes to DespawnPoolType.
        TypeObj = (int)BaseGameManager.GOBJ_TYPE.EFFECT_HERO_START;
    }

}
