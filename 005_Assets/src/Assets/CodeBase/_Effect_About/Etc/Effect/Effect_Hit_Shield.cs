/*
 * Particle effect that, outside the parked initial-draw state, is moved by Move onto the player's
 * position shifted by addX/addY/addZ.
 */
using UnityEngine;

/// <summary>
/// 방어막 파괴될때..
/// </summary>
public class Effect_Hit_Shield  :BaseParticle
{
    public Effect_Hit_Shield()
    {
        TypeObj = (int)BaseGameManager.GOBJ_TYPE.EFFECT_HIT_SHIELD;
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
