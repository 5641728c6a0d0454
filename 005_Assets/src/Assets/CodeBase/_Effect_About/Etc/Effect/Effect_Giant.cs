/*
 * Particle effect registered as EFFECT_GIANT_BIG. Its Move keeps it on the player plus the
 * configured offset unless parked.
 */
using UnityEngine;

/// <summary>
/// 거대화 이펙트
/// </summary>
public class Effect_Giant : BaseParticle
{
    public Effect_Giant()
    {
        TypeObj = (int)BaseGameManager.GOBJ_TYPE.EFFECT_GIANT_BIG;
    }

    public override void Move()
    {
        if (bInitDrawCk == true)
        {
            return;
        }

        tempPostion = gameInfo.player.t.position;
        tempPostion.x += addX;
        tempPostion.y += addY;
        tempPostion.z += addZ;

        transform.position = tempPostion;
    }
}
