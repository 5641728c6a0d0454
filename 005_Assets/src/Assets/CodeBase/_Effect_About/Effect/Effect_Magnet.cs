/*
 * Particle effect glued to the player. Move copies the player's position, adds addX/addY/addZ, and
 * is skipped while the effect is parked.
 */
using UnityEngine;

/// <summary>
/// 자석이펙트!
/// </summary>
public class Effect_Magnet : BaseParticle
{
    Effect_Magnet()
    {
        TypeObj = (int)BaseGameManager.GOBJ_TYPE.EFFECT_MAGNET;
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
