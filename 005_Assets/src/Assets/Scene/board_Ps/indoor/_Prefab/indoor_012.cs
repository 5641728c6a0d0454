/*
 * Particle effect registered under the EFFECT_JAMES_DIAMOND pool type.
 */
using UnityEngine;

public class Effect_James_diamond : BaseParticle
{
    public Effect_James_diamond()
    {
        TypeObj = (int)BaseGameManager.GOBJ_TYPE.EFFECT_JAMES_DIAMOND;
    }
    Vector3 delta;
}
