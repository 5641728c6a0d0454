/*
 * Particle shown where Effect_Laser's beam hits an obstacle or runner.
 */
using UnityEngine;

/// <summary>
/// 레이저로 닿았을때.보임.
/// </summary>
public class Effect_Hit_Laser : BaseParticle
{
    public Effect_Hit_Laser()
    {
        TypeObj = (int)BaseGameManager.GOBJ_TYPE.EFFECT_HIT_LASER;
    }

}
