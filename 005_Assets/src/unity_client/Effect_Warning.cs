/*
 * Particle effect that despawns into the EFFECT_WARNING pool type.
 */
using UnityEngine;

public class Effect_Warning : BaseParticle
{
    public Effect_Warning()
    {
        TypeObj = (int)BaseGameManager.GOBJ_TYPE.EFFECT_WARNING;

    }
}
