/*
 * Tornado particle that follows the player every FixedUpdate at the player's position plus
 * addX/addY/addZ. When the player is Giant, addY is added a second time; for example, addY 15
 * becomes a lift of 30.
 */
using UnityEngine;

/// <summary>
/// 토네이도 아이템 이펙트
/// </summary>
public class Effect_Tornado : BaseParticle
{

    public Effect_Tornado()
    {
        TypeObj = (int)BaseGameManager.GOBJ_TYPE.EFFECT_TORNADO;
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
