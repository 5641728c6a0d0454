/*
 * Particle effect returned to the EFFECT_SALLY_SANTA_CAST pool type.
 */
using UnityEngine;

public class Effect_Sally_Santa_Cast : BaseParticle
{
    public Effect_Sally_Santa_Cast()
    {
        TypeObj = (int)BaseGameManager.GOBJ_TYPE.EFFECT_SALLY_SANTA_CAST;

    }
}
