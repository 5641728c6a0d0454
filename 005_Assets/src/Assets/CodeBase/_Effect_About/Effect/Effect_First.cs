/*
 * Particle effect tied to the player. Move places it at the player's position plus addX/addY/addZ
 * and does nothing while the parked initial-draw flag is set.
 */
using UnityEngine;

/// <summary>
/// 레인보우로 1등일때.
///  
/// 레인보우 대시중일때 그리고 1등.
///  
/// </summary>
public class Effect_First : BaseParticle
{
    public Effect_First()
    {
        TypeObj = (int)BaseGameManager.GOBJ_TYPE.EFFECT_FIRST;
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
