/*
 * Particle effect whose only code sets its pool type, EFFECT_DESTROY_SHIELD.
 */
using UnityEngine;

/// <summary>
/// 깬쉴드 이펙트
/// </summary>
public class Effect_Destroy_Shield : BaseParticle
{
    public Effect_Destroy_Shield()
    {
        TypeObj = (int)BaseGameManager.GOBJ_TYPE.EFFECT_DESTROY_SHIELD;
    }
}
