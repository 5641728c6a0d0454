/*
 * Sprite-animated effect that follows the player. OnEnable places it at the player plus the offset
 * and plays its tk2d animation. Each FixedUpdate, OnRemoveObject despawns it unless the player is
 * in OS_MOVE or OS_MOVEEND and the game is not in GS_FEVER, then Move keeps it on the player.
 */
using UnityEngine;

/// <summary>
/// 하트 50개 먹었을때 스피드업 할때 뿌잉뿌잉
/// </summary>
public class Effect_RunFast : Basetk2d
{
    public Effect_RunFast() : base()
    {
        TypeObj = (int)BaseGameManager.GOBJ_TYPE.EFFECT_RUNFAST;
    }
    protected override void OnEnable()
    {
        if (gameInfo == null)
        {
            gameInfo = GameInfo.GetInstance();
        }
        if (gameInfo.player == null)
        {
            return;
        }
        if (bInitDrawCk == true)
        {
            return;
        }
        Tk2Sprite = gameObject.GetComponent<tk2dSprite>();
        aAni = Tk2Sprite.transform.GetComponent<tk2dSpriteAnimator>();

        tempPostion = gameInfo.player.t.position;
        tempPostion.x += addX;
        tempPostion.y += addY;
        tempPostion.z += addZ;
        transform.position = tempPostion;
        PlayAni();
    }
    public override void OnRemoveObject()
    {
        if (gameInfo.player == null)
        {
            return;
        }
        if (bInitDrawCk == true)
        {
            return;

        }
        // Any player state other than OS_MOVE or OS_MOVEEND ends the effect, and fever ends it in
        // every state.
        switch (gameInfo.player.State_vaule)
        {
            case BaseObject.Obj_State.OS_MOVE:
            case BaseObject.Obj_State.OS_MOVEEND:
                break;
            default:
                ActiveFalse();
                break;
        }
        if (gameInfo.GameState == GameInfo.GS_State.GS_FEVER)
        {
            ActiveFalse();
        }
        // Move still runs on the step that despawned the effect, since ActiveFalse does not return
        // from this method.
        Move();

    }

    public override void Move()
    {
        // StartCk is set only by Start, so nothing moves before Start has run.
        if (!StartCk)
        {
            return;
        }
        if (gameInfo.player == null)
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
