using UnityEngine;

/// <summary>
/// 골 이펙트.
/// 
/// </summary>
public class Effect_Get_Goal : BaseParticle
{
    public Effect_Get_Goal()
    {
        // Pool type id that ActiveFalse passes to DespawnPoolType.
        TypeObj = (int)BaseGameManager.GOBJ_TYPE.EFFECT_GET_GOAL;
    }

}
