/*
 * Coin-pickup particle effect that scrolls left with the course and returns to its pool once none
 * of its particle systems is still playing.
 */
using UnityEngine;

/// <summary>
/// 코인 이펙트
/// </summary>
public class Effect_CoinGet : BaseParticle
{
    private bool AniPlay = false;
    public Effect_CoinGet()
    {
        TypeObj = (int)BaseGameManager.GOBJ_TYPE.EFFECT_COIN_GET;
    }
    /// <summary>
    /// Shared by every instance; each finished effect lowers it by one, and it is never taken below
    /// zero.
    /// </summary>
    public static int EffectCoinCnt = 0;
    public override void OnRemoveObject()
    {
        if (bInitDrawCk == true)
        {
            return;
        }
        // check stays true only when every particle system in particles has stopped; a single
        // playing system keeps the effect alive.
        check = true;
        foreach (var par in particles)
        {
            if (par.isPlaying)
            {
                check = false;
            }
        }
        if (check)
        {
            ActiveFalse();
            playcheck = false;
            if (EffectCoinCnt > 0){
                EffectCoinCnt--;
            }
            
        }
        Move();

    }
    Vector3 delta;
    public override void Move()
    {
        // The step is the state's speed times smoothDeltaTime times 60, so with smoothDeltaTime at
        // 1/60 s a speed of 5 moves the effect 5 units left. GS_GAMEOVER leaves it where it is.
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
                // States without their own speed use GameMove indexed by the current gamespeed.
                delta = Vector3.left * Time.smoothDeltaTime * gameInfo.GameMove[(int)gameInfo.gamespeed] * 60f;
                t.position += delta;
                break;
        }
    }

    public override void ActiveFalse()
    {
        base.ActiveFalse();
        // Clearing the parent after the despawn leaves the pooled object outside whatever
        // hierarchy it was attached to.
        transform.parent = null;
    }
}
