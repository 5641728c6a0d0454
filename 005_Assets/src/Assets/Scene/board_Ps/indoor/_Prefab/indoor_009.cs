/*
 * Floor effect for a laser that scrolls left with the course each FixedUpdate and despawns itself
 * two seconds after each enable.
 */
using UnityEngine;
using System.Collections;

/// <summary>
///제임스 영웅 스킬시 레이저 쏠때 쏠때 나오는 레이저 바닥 이펙트
/// </summary>
public class Effect_James_Laser_Floor : BaseEffect
{
    public Effect_James_Laser_Floor()
    {
        TypeObj = (int)BaseGameManager.GOBJ_TYPE.EFFECT_JAMES_LASER_FLOOR;
    }
    public override void OnRemoveObject()
    {
        Move();
    }
   
    Vector3 delta;
    public override void Move()
    {
        // The step is the state's speed times smoothDeltaTime times 60, so with smoothDeltaTime at
        // 1/60 s a speed of 4 moves 4 units left. GS_GAMEOVER holds the effect in place, and other
        // states use GameMove at the current gamespeed.
        switch (gameInfo.GameState)
        {
            case GameInfo.GS_State.GS_StartDashItem:
                delta = Vector3.left * Time.smoothDeltaTime * GameInfo.StartDashItemMove * 60f;
                t.position += delta;
                break;
            case GameInfo.GS_State.GS_StartDashBoost:
                delta = Vector3.left * Time.smoothDeltaTime * GameInfo.StartDashBoostMove * 60f;
                t.position += delta;
                break;
            case GameInfo.GS_State.GS_LastSpurt:
                delta = Vector3.left * Time.smoothDeltaTime * GameInfo.LastSpurtBoostMove * 60f;
                t.position += delta;
                break;
            case GameInfo.GS_State.GS_RunFast:
                delta = Vector3.left * Time.smoothDeltaTime * GameInfo.RunFastMove * 60f;
                t.position += delta;
                break;
            case GameInfo.GS_State.GS_GAMEOVER:
                break;
            default:
                delta = Vector3.left * Time.smoothDeltaTime * gameInfo.GameMove[(int)gameInfo.gamespeed] * 60f;
                t.position += delta;
                break;
        }
    }

    void OnEnable()
    {
       
       // A new timer starts on every enable. Unity stops a MonoBehaviour's coroutines when its
       // object is deactivated, so an earlier despawn ends that timer.
       StartCoroutine(TimeActiveFase());
    }
    IEnumerator TimeActiveFase()
    {
        yield return new WaitForSeconds(2f);
        ActiveFalse();
    }

}
