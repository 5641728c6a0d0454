/*
 * Element shield particle kept on the player every FixedUpdate at the player's position plus the
 * offset. While the player is Giant, addY is applied twice; for example, addY 25 gives 50.
 */
using UnityEngine;

/// <summary>
/// 엘리멘트 방어막 이펙트
/// </summary>
public class Effect_Shield_Big : BaseParticle
{
    public Effect_Shield_Big()
    {
        TypeObj = (int)BaseGameManager.GOBJ_TYPE.EFFECT_SHIELD_BIG;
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
