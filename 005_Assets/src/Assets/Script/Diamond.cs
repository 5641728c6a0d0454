/*
 * Diamond pickup that scrolls itself left each frame in Update, at a speed chosen by the game
 * state, and deactivates once past x -300. On player contact it pays DIAMOND (5000) to both the
 * candy score and the character bonus score, and shows a text effect and plays a sound.
 */
using UnityEngine;

public class Diamond : BaseObject
{
    public const float DIAMOND = 5000.0f;

    public Diamond()
    {
        TypeObj = (int)Obj_Type.OT_Diamond;
    }

    /// <summary>
    /// Only runs Move, which is just the off-screen check; scrolling happens in Update.
    /// </summary>
    public override void OnRemoveObject()
    {
        Move();
    }

    public override void Init()
    {
        base.Init();
        Sprite = gameObject.GetComponent<tk2dSprite>();

        Sprite.SetSprite((tk2dSpriteCollectionData)CommonResource.GetInstance().GetCollection("InGameobject1_coin,star,fever"),
            "diamond");
    }

    private Vector3 delta;
    protected tk2dSprite Sprite;

    /// <summary>
    /// Speeds are per-frame values at 60 fps: multiplying by 60 * smoothDeltaTime keeps the
    /// distance per second steady, so a move of 10 gives about 600 units per second. Game over
    /// stops the diamond.
    /// </summary>
    public void Update()
    {
        switch (gameInfo.GameState)
        {
            case GameInfo.GS_State.GS_StartDashItem:
                delta = Vector3.left * Time.smoothDeltaTime * GameInfo.StartDashItemMove * 60.0f;
                t.position += delta;
                break;
            case GameInfo.GS_State.GS_StartDashBoost:
                delta = Vector3.left * Time.smoothDeltaTime * GameInfo.StartDashBoostMove * 60.0f;
                t.position += delta;
                break;
            case GameInfo.GS_State.GS_LastSpurt:
                delta = Vector3.left * Time.smoothDeltaTime * GameInfo.LastSpurtBoostMove * 60.0f;
                t.position += delta;
                break;
            case GameInfo.GS_State.GS_RunFast:
                delta = Vector3.left * Time.smoothDeltaTime * GameInfo.RunFastMove * 60.0f;
                t.position += delta;
                break;
            case GameInfo.GS_State.GS_GAMEOVER:
                break;
            default:
                delta = Vector3.left * Time.smoothDeltaTime * gameInfo.GameMove[(int)gameInfo.gamespeed] * 60.0f;
                t.position += delta;
                break;
        }
    }

    public override void Move()
    {
        if (t.position.x < -300)
            ActiveFalse();
    }

    protected void OnTriggerEnter(Collider coll)
    {
        if (coll.gameObject.tag != "Player")
            return;

        // No pickup happens while the player is in a dying state.
        if (gameInfo.IsCurDie(gameInfo.player.State_vaule))
            return;

        ActiveFalse();
        gameManagerbehaviour.OnGameEffect((int)GameDefine.EffectEnum.Diamond_Effect, t.position);

        gameInfo.CurCandyScore += DIAMOND;
        gameInfo.CharBonusScore += DIAMOND;
        
        CharFontEffectPool.Instance.StartEffect("txt_gem", DIAMOND);

        GameSoundBehaviour.Instance.PlaySound(GameDefine.GameSound.game_hero_bluediamond);
    }
}
