/*
 * Particle effect that follows the player every FixedUpdate at the player's position plus
 * addX/addY/addZ. While the player is Giant, addY is added twice, so an addY of 20 lifts it by 40.
 */
using UnityEngine;

/// <summary>
/// 토네이도 이펙트
/// </summary>
public class Effect_Tornado_Big : BaseParticle
{
    public Effect_Tornado_Big()
    {
        TypeObj = (int)BaseGameManager.GOBJ_TYPE.EFFECT_TORNADO_BIG;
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

        if (gameInfo.player.Giant)
            tempPostion.y += addY;
        transform.position = tempPostion;
    }
}
