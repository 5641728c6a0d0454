/*
 * Animated shield effect on the player. Its OnRemoveObject only calls Move, which replaces the
 * BaseUnityAni animation-end despawn, and Move adds addY twice while the player is Giant.
 */
using UnityEngine;

/// <summary>
/// 레인보우 쉴드이펙트
/// </summary>
public class Effect_Shield : BaseUnityAni
{
    public Effect_Shield()
    {
        TypeObj = (int)BaseGameManager.GOBJ_TYPE.EFFECT_SHIELD;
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
