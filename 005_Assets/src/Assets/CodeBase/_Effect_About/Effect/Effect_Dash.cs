/*
 * Particle dash effect whose Move puts it at the player's position plus the addX/addY/addZ offset,
 * except while parked by OnInitDrawCk.
 */
using UnityEngine;

/// <summary>
/// 대쉬 이펙트
/// </summary>
public class Effect_Dash : BaseParticle
{
    public Effect_Dash()
    {
        TypeObj = (int)BaseGameManager.GOBJ_TYPE.EFFECT_DASH;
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
