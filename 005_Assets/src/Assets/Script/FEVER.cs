/*
 * Base for the five fever letter pickups; each subclass binds one gameInfo.feverUI slot in
 * ReStart. On player contact the letter is marked through FeverChecking and the lit slots are
 * counted. When all five are lit, FeverInit starts fever with the fever sound and music, except
 * during the dash boost and last spurt, where fever ends instead. Otherwise the charge sound
 * plays.
 */
using UnityEngine;
using common.util;

public class FEVER : ItemObj{

    private InGameUiController inGameUiController = null;

	protected FeverUI feverUI;
    protected Transform uiTransform;

    private static GameSoundBehaviour gameSoundBehaviour;

    public override void Init()
    {
        base.Init();
        gameSoundBehaviour = GameSoundBehaviour.Instance;
    }

    public override void ReStart()
    {
        base.ReStart();
        inGameUiController = Singleton<InGameUiController>.Instance;
    }

    protected virtual void FeverCntChecking()
    {
        feverUI.FeverChecking();
    }

    int cnt = 0;
    public virtual bool IsLetterCompleted() //칸이 다 찾나 판별하기 + True : Fever False : 그냥 통과
    {
        FeverCntChecking();
        if (inGameUiController != null)
        {
            inGameUiController.ShowBonusParticle(this.feverUI.transform);
        }

        cnt = 0;
        foreach (FeverUI letter in gameInfo.feverUI)
        {
            if (letter.FeverCk)
                cnt++;
        }
        // Five matches the five letter slots. A fever that is already running returns true without
        // calling FeverInit again.
        if (cnt == 5)
        {
            switch (gameInfo.GameState)
            {
            // During these boosts a full set calls FeverEnd and returns false, so the charge sound
            // plays.
            case GameInfo.GS_State.GS_StartDashBoost:
            case GameInfo.GS_State.GS_LastSpurt:
                gameInfo.FeverEnd();
                cnt = 0;
                break;

            default:
                if (gameInfo.GameState != GameInfo.GS_State.GS_FEVER)
                {
                    cnt = 0;
                    gameManagerbehaviour.FeverInit();
                }
                return true;
            }
        }
        return false;
    }

    protected void OnTriggerEnter(Collider coll)
    {
        if (coll.gameObject.tag != "Player")
            return;

        if (gameInfo.IsCurDie(gameInfo.player.State_vaule))
            return;

        ActiveFalse();
        gameManagerbehaviour.OnGameEffect((int)GameDefine.EffectEnum.GameFever_Effect);
        // Marks the object as triggered and saves where it was touched before the letter check.
        State_vaule = Obj_State.OS_Trigger;
        tempPostion = t.position;
        if (IsLetterCompleted())
        {
            gameSoundBehaviour.PlayPriorSound(GameDefine.GameSound.game_fever);
            gameSoundBehaviour.PlayBGM(GameDefine.GameSound.music_fever);
        }
        else
        {
            gameSoundBehaviour.PlaySound(GameDefine.GameSound.game_charge);
        }
    }
}
