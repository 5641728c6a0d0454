/*
 * Particle effect that despawns into the EFFECT_SALLY_EAGLE_HIT pool type.
 */
using UnityEngine;

public class Effect_Sally_Eagle_Hit : BaseParticle
{
    public Effect_Sally_Eagle_Hit()
    {
        TypeObj = (int)BaseGameManager.GOBJ_TYPE.EFFECT_SALLY_EAGLE_HIT;

    }

}
