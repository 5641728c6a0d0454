/*
 * Mini-game coin particle that appears above the player at a random height and despawns when all
 * its particle systems stop. The static MiniGameGetCoinCnt goes up on each enable that places the
 * effect and goes down, never below zero, on each despawn.
 */
using UnityEngine;

public class Effect_MiniGameGetCoin : BaseParticle
{
    public Effect_MiniGameGetCoin()
    {
        TypeObj = (int)BaseGameManager.GOBJ_TYPE.EFFECT_MINIGAME_COIN_GET;
    }
    public static int MiniGameGetCoinCnt = 0;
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
        tempPostion = gameInfo.player.t.position;
        // Random.Range with int arguments excludes the upper bound, so the rise is 40 to 119 units
        // before addY is added.
        tempPostion.y +=UnityEngine.Random.Range(40,120);
        tempPostion.x += addX;
        tempPostion.y += addY;
        tempPostion.z += addZ;
        transform.position = tempPostion;
        MiniGameGetCoinCnt++;
    }
    public override void OnRemoveObject()
    {
        if (bInitDrawCk == true)
        {
            return;
        }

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
            if (MiniGameGetCoinCnt > 0)
            {
                MiniGameGetCoinCnt--;
            }
        }
        Move();
    }
}
