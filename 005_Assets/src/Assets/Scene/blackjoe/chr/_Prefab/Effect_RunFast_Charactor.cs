/*
 * Particle effect that trails MoveTargetObj or, when that is null, the player. With no target, it
 * despawns in FixedUpdate unless the player is in OS_MOVE or OS_MOVEEND and the game is not in
 * fever; with a target, this method never despawns it.
 */
using UnityEngine;

public class Effect_RunFast_Charactor : BaseParticle
{
    public Effect_RunFast_Charactor()
    {
        TypeObj = (int)BaseGameManager.GOBJ_TYPE.EFFECT_RUNFAST_CHARACTOR;

    }

    public GameObject MoveTargetObj;
    public override void OnRemoveObject()
    {
        if (gameInfo.player == null)
        {
            return;        }
        if (bInitDrawCk == true)
        {
            return;

        }
        if (MoveTargetObj == null)
        {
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
        }

        Move();

    }

    private Player player;
    private AI_Runner runner;

    void OnEnable()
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
        // OnEnable applies addX/addY/addZ, unlike Move, so the enabled position differs from the
        // tracked one until the next FixedUpdate runs Move.
        if (MoveTargetObj == null)
        {
            tempPostion = gameInfo.player.t.position;
            tempPostion.x += addX;
            tempPostion.y += addY;
            tempPostion.z += addZ;

        }
        else
        {
            tempPostion = MoveTargetObj.transform.position;
            tempPostion.x += addX;
            tempPostion.y += addY;
            tempPostion.z += addZ;
        }


        transform.position = tempPostion;
        
    }

    public override void Move()
    {
        if (!StartCk)
        {
            return;
        }
        if (gameInfo.player == null)
        {
            return;
        }
        if (bInitDrawCk == true)
        {
            return;
        }

        if (MoveTargetObj == null)
        {
            tempPostion = gameInfo.player.transform.position;
        }
        else
        {
            tempPostion = MoveTargetObj.transform.position;


        }

        // Move uses a fixed offset instead: 35 left, 10 up and z pinned to -12. A target at (100,
        // 50, 0) puts the effect at (65, 60, -12).
        tempPostion.x -= 35f;
        tempPostion.y += 10f;

        tempPostion.z = -12f;

        t.position = tempPostion;
    }
}
