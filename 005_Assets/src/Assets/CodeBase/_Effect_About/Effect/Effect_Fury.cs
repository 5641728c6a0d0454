/*
 * Particle effect that stays on the player only during fever. Each FixedUpdate it despawns once
 * GameState leaves GS_FEVER, and Move keeps it at the player plus the offset.
 */
using UnityEngine;

/// <summary>
/// 레인보우 피버 이펙트
/// </summary>
public class Effect_Fury : BaseParticle
{
    public Effect_Fury()
    {
        TypeObj = (int)BaseGameManager.GOBJ_TYPE.EFFECT_FURY;
        
    }
    public override void OnRemoveObject()
    {
        if (gameInfo.GameState != GameInfo.GS_State.GS_FEVER)
        {
            ActiveFalse();
        }
        Move();
    }

    public override void Move()
    {
        tempPostion = gameInfo.player.t.position;
        tempPostion.x += addX;
        tempPostion.y += addY;
        tempPostion.z += addZ;

        transform.position = tempPostion;
    }
}
