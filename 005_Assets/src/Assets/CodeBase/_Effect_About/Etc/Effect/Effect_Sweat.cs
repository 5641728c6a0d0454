/*
 * Particle effect that follows the player. Its OnRemoveObject only calls Move, so each FixedUpdate
 * repositions it at the player plus the offset without a despawn check of its own.
 */
using UnityEngine;

/// <summary>
/// 땀.
///  
/// 체력이 위험할때 보이던 파일.
/// </summary>
public class Effect_Sweat : BaseParticle
{
    public Effect_Sweat()
    {
        TypeObj = (int)BaseGameManager.GOBJ_TYPE.EFFECT_SWEAT;
    }

    public override void OnRemoveObject()
    {
        Move();
       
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
