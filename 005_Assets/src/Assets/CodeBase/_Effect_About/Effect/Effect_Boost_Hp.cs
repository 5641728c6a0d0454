using UnityEngine;

/// <summary>
/// 파이어도넛 체력 올라가는 이펙트
/// </summary>
public class Effect_Boost_Hp : BaseParticle
{
    public Effect_Boost_Hp()
    {
        // Pool type id that ActiveFalse passes to DespawnPoolType when returning this object.
        TypeObj = (int)BaseGameManager.GOBJ_TYPE.EFFECT_BOOST_HP;
    }
     
}
