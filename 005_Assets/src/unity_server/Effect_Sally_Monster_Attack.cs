/*
 * Particle effect registered under the EFFECT_SALLY_MONSTER_ATTACK pool type.
 */
using UnityEngine;

public class Effect_Sally_Monster_Attack : BaseParticle
{
    public Effect_Sally_Monster_Attack()
    {
        TypeObj = (int)BaseGameManager.GOBJ_TYPE.EFFECT_SALLY_MONSTER_ATTACK;

    }
}
