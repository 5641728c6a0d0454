/*
 * Laser-hit particle that runs BaseParticle's OnRemoveObject each FixedUpdate and then detaches
 * itself from any parent.
 */
using UnityEngine;

/// <summary>
/// 적에게 레이저 맞을때 이펙트
/// </summary>
public class Effect_James_Lazer_Hit : BaseParticle
{
    public Effect_James_Lazer_Hit()
    {
        TypeObj = (int)BaseGameManager.GOBJ_TYPE.EFFECT_JAMES_LASER_HIT;
    }

    public override void OnRemoveObject()
    {
        
        base.OnRemoveObject();
        transform.parent = null;
    }
}
