/*
 * Particle effect that follows the pet, not the player. Move sets it at gameInfo.pet's position
 * plus addX/addY/addZ unless the effect is parked.
 */
using UnityEngine;

public class Effect_Sally_Angel_Revive : BaseParticle
{
    public Effect_Sally_Angel_Revive()
    {
        TypeObj = (int)BaseGameManager.GOBJ_TYPE.EFFECT_SALLY_ANGEL_REVIVE;

    }

    public override void Move()
    {
        if (bInitDrawCk == true)
        {
            return;
        }
        tempPostion = gameInfo.pet.t.position;
        tempPostion.x += addX;
        tempPostion.y += addY;
        tempPostion.z += addZ;

        transform.position = tempPostion;
    }
}
