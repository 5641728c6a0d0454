/*
 * Drives a computer-controlled runner that moves left and right along the track by working through
 * a queue of timed movement scenarios, while also simulating gravity, ground contact and falling.
 * Each FixedUpdate first runs the ground and gravity state machine in HeroAction, then lets
 * OnAIAction start the next scenario step (a coroutine pops the queue head when the step's time
 * runs out), then checks for falls, and finally moves the runner sideways according to the queue
 * head in AI_MoveAction. The Common table maps each scenario to a signed speed and a duration, and
 * Init must fill it before FixedUpdate reads it. Public actions such as OnDieAction, FeverInit and
 * OnPlayDieAction reset the queue and push new steps. ScenarioList_Add accepts steps only while
 * runningAI is RAI_ScenarioEnd, so these actions set the mode after they queue their steps.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using System.Linq;
using UnityEngine;
using SmoothMoves;
using ICSharpCode.SharpZipLib.Zip;

public class AI_Runner : Character
{

    // ai 캐릭터의 상태
    public enum RunnerAi
    {
        /// <summary>
        /// FeverInit treats this value like STT_AHEAD and respawns the runner on the right side.
        /// </summary>
        STT_NONO,
        STT_AHEAD,   // 앞
        STT_BEHIND,  // 뒤
        STT_DIEACTION, // 다 죽는다.
        STT_PLAYDIE, // 앞에 유저캐릭터.
    }

    // 스케쥴을 실행하기 위한 클래스
    public class ScenarioData
    {
        public ScenarioAI Scenario;
        /// <summary>
        /// Signed horizontal speed. A positive value moves right (ahead) and a negative value moves
        /// left (behind). CharacterMove scales it by moveSpeed and the frame time.
        /// </summary>
        public float speed;
        /// <summary>
        /// Base duration in seconds. OnAIAction divides it by the random moveSpeed, so a faster
        /// multiplier shortens the step: 0.5 / 1.25 = 0.4 s.
        /// </summary>
        public float time;
        public ScenarioData(ScenarioAI _Scenario, float _speed, float _time)
        {
            Scenario = _Scenario;
            speed = _speed;
            time = _time;
        }
    }

    // ai캐릭터의 스케쥴.
    public enum ScenarioAI
    {
        /// <summary>
        /// Every value has an entry in Common, added by Init. A new value needs an entry too,
        /// because OnAIAction and FixedUpdate index Common directly and would throw on a missing
        /// key.
        /// </summary>
        SA_Back = 0,        // 뒤
        SA_Back_Fast,       // 뒤 빨리
        SA_Back_Faster,     // 뒤 매~우빨리
        SA_Back_Slow,       // 뒤 느리게     
        SA_Back_Slower,     // 뒤 매~우느리      
        SA_Run,             // 앞
        SA_Run_Fast,        // 앞 빨리
        SA_Run_Faster,      // 앞 매~우빨리      
        SA_Run_Slower,      // 앞 매~우느리
        SA_Back_Slow_DontKnow, // 느릿느릿
        SA_Run_Fast_PlayerHit,  // 뺐는다
        SA_Stay,                // 정지
        SA_Stay_Effect,         // 정지 + 이펙트.
        SA_Run_Fast_Effect  // 빨리 뛰면서 사라진다
    }

    // ai 동작해라!
    public enum RunningAI
    {
        /// <summary>
        /// The mode gates the queue. ScenarioList_Add and StopAIAciton act only in RAI_ScenarioEnd,
        /// which AI_ACtion1 sets again once the last queued step has expired.
        /// </summary>
        RAI_Runnig, // 앞에서 동작중.
        RAI_Backing, // 뒤에서 동작중.
        RAI_ScenarioEnd, // 시나리오 만료.
    }

    /// <summary>
    /// Public backing field for AI_State. Writing it directly skips the Ranking and no-change
    /// checks in the property setter.
    /// </summary>
    public RunnerAi AIState;
    // AI 캐릭터의 속도.
    public float moveSpeed;
    /// <summary>
    /// Lookup from scenario to speed and duration, filled once by Init. The entries are shared
    /// objects, so AI_MoveAction builds a copy rather than editing one.
    /// </summary>
    private Dictionary<ScenarioAI, ScenarioData> Common = new Dictionary<ScenarioAI, ScenarioData>();
    /// <summary>
    /// Queue of pending steps. Index 0 is the step currently moving the runner. AI_ACtion1 keeps
    /// the last entry in place, so the final step keeps repeating.
    /// </summary>
    private List<ScenarioAI> ScenarioList = new List<ScenarioAI>();
    /// <summary>
    /// FixedUpdate does nothing until a model has been instantiated and this flag has been set.
    /// </summary>
    private bool LoadAnlCk;
    public GameObject Effect_RunFast_Char;

    /// <summary>
    /// True while a step's timer coroutine is pending. This stops OnAIAction from starting a second
    /// timer on top of it.
    /// </summary>
    private bool AiActionCk;
    private int aniMoveState;

	[HideInInspector] public Charactor_TYPE Charactor;

    public LayerMask collisionLayer;
    int jumCnt;
    private Vector3 velocity;

    /// <summary>
    /// Animation index computed by boneAnimation() from State_vaule and type2.
    /// </summary>
    private int AniState;
    /// <summary>
    /// Index last passed to Play. A clip is restarted only when AniState differs from it.
    /// </summary>
    private int AniPlayIndex;
    /// <summary>
    /// Animation variant. boneAnimation(ScenarioAI) picks it, and it falls back to OT2_NORMAL when
    /// the current clip stops.
    /// </summary>
    protected Player.Obj_Type2 type2;
    private Vector3 IsGroundCenter1 = new Vector3(0f, 0f, 0f);
    private Vector3 IsGroundCenter2 = new Vector3(0f, 0f, 0f);
    private Vector3 IsGroundResult = new Vector3(0f, 0f, 0f);
    protected string tempFilePath;

    /// <summary>
    /// Last result of GetGroundHit. A zero vector means no ground above y = 0 was found.
    /// </summary>
    private Vector3 chkGround;
    public RunningAI runningAI;
    /// <summary>
    /// Seconds to wait before the next step may start. OnAIAction counts it down and shows the
    /// chasing indicator when it crosses below zero in RAI_Backing mode.
    /// </summary>
    public float delayAIAction;
    /// <summary>
    /// Once Game_ReStart sets this, FixedUpdate only scrolls the runner left with the world.
    /// Nothing in this class clears it.
    /// </summary>
    private bool game_restartChek;
    /// <summary>
    /// Holds the spawned splash so that the splash effect and its sound are triggered only while
    /// this is still null.
    /// </summary>
    private GameObject WaterSplash;
    /// <summary>
    /// When true, a runner that reaches the left edge wraps around to the right side instead of
    /// stopping there.
    /// </summary>
    public bool Other;
    public GameObject Ball;
    /// <summary>
    /// Start height for the ground rays. GetGroundHit keeps it between calls so the rays start from
    /// the higher of this call's and the previous call's probe height.
    /// </summary>
    private float rayY;

    /// <summary>
    /// The setter ignores every write while Ranking is 0 and also ignores writes that don't change
    /// the value. So with Ranking 0, AI_MoveAction cannot switch the runner to STT_AHEAD or
    /// STT_BEHIND through this property.
    /// </summary>
    public RunnerAi AI_State
    {
        get { return AIState; }
        set
        {
            if (this.Ranking == 0)
                return;
            if (AIState == value)
                return;
            AIState = value;
        }
    }

    /// <summary>
    /// Plain pass-through to State. All state changes in this class go through it.
    /// </summary>
    public override BaseObject.Obj_State State_vaule
    {
        get
        {
            return State;
        }
        set
        {
            State = value;

        }
    }
    /// <summary>
    /// Coroutine that downloads an asset bundle from path, instantiates its main asset as a child
    /// at local zero, takes its BoneAnimation and sets LoadAnlCk so FixedUpdate starts running.
    /// </summary>
    IEnumerator LoadAsset(string path)
    {
        log.Debug(path);
        using (WWW FILE = new WWW(path))
        {

            // Suspends until the request has finished downloading.
            yield return FILE;
            log.Debug(path);
            if (FILE == null)
                log.Debug("FILE= NULL");
            if (FILE.assetBundle == null)
                log.Debug("FILE.assetBundle = NULL");
            log.Debug("FILE.assetBundle.mainAsset =" + FILE.assetBundle.mainAsset.ToString());
            GameObject assetObject = FILE.assetBundle.mainAsset as GameObject;
            if (FILE.isDone && FILE.error == null)
            {
                GameObject childobject = GameObjectExtMethod.Instantiate(assetObject);
                childobject.transform.parent = this.gameObject.transform;
                _boneAnimation = childobject.GetComponent<BoneAnimation>();
                childobject.transform.localPosition = Vector3.zero;
                LoadAnlCk = true;
                log.Debug("AI Succ");
            }
            else
            {
                log.Debug("AI false");
            }

            // Unload(false) releases the bundle but keeps objects already loaded from it, so the
            // instantiated child stays intact.
            FILE.assetBundle.Unload(false);
        }
    }

    /// <summary>
    /// Loads the prefab at tempFilePath from Resources, instantiates it, parents it under this
    /// object at local zero and takes its BoneAnimation. Setting LoadAnlCk lets FixedUpdate begin.
    /// </summary>
    protected virtual void OnLoadCharacter(string FileName)
    {
        GameObject AIChar = null;
        if (GameConfig.DOWNLOAD_ASSET)
        {
            AIChar = (GameObject)Resources.Load(tempFilePath, typeof(GameObject));
        }
        else
        {
            AIChar = (GameObject)Resources.Load(tempFilePath, typeof(GameObject));
        }

        GameObject tempChar = GameObjectExtMethod.Instantiate(AIChar, Vector3.zero, Quaternion.identity);

        // In download mode the instance is activated and its shared material is given a
        // transparent unlit shader. Because the material is shared, every object using it gets
        // that shader.
        if (GameConfig.DOWNLOAD_ASSET)
        {
            tempChar.SetActive(true);
            tempChar.renderer.sharedMaterial.shader = Shader.Find("Unlit/Transparent Colored");
        }
        tempChar.transform.parent = this.gameObject.transform;
        tempChar.transform.localPosition = Vector3.zero;
        _boneAnimation = tempChar.GetComponent<BoneAnimation>();
        LoadAnlCk = true;
    }

    /// <summary>
    /// Predicate that matches every entry, so RemoveAll with it empties the list.
    /// </summary>
    static bool ScenarioListRemove(ScenarioAI s)
    {
        return true;
    }

    /// <summary>
    /// Acts only when runningAI is already RAI_ScenarioEnd, so callers set that mode first. A timer
    /// coroutine that has already started keeps running and will still pop the head of whatever
    /// queue exists when it finishes.
    /// </summary>
    public void StopAIAciton()
    {
        if (this.runningAI != RunningAI.RAI_ScenarioEnd)
            return;
        AiActionCk = false;
        ScenarioList.RemoveAll(ScenarioListRemove);
        this.runningAI = RunningAI.RAI_ScenarioEnd;
        delayAIAction = 0.0f;
    }

    /// <summary>
    /// Unconditional version of StopAIAciton. It empties the queue, frees the timer flag, clears
    /// the delay and reopens the queue to ScenarioList_Add.
    /// </summary>
    public void MustStopAIAciton()
    {
        AiActionCk = false;
        ScenarioList.RemoveAll(ScenarioListRemove);
        ScenarioList.Clear();
        this.runningAI = RunningAI.RAI_ScenarioEnd;
        delayAIAction = 0.0f;
    }

    public override void ActiveFalse()
    {
        SetActive(false);
    }

	/// <summary>
	/// Fills the scenario table. Dictionary.Add throws on a duplicate key, so this must run once
	/// per instance. Example: SA_Back at -480 for 0.5 s with moveSpeed 1.0 moves about 240 units
	/// left.
	/// </summary>
	public override void Init(){
		base.Init ();
		
		//항상 뒤로 가는 녀석들..
		Common.Add(ScenarioAI.SA_Back 				, new ScenarioData(ScenarioAI.SA_Back				, -480.0f	, 0.50f));
		Common.Add(ScenarioAI.SA_Back_Fast			, new ScenarioData(ScenarioAI.SA_Back_Fast			, -640.0f   , 0.375f));
		Common.Add(ScenarioAI.SA_Back_Faster		, new ScenarioData(ScenarioAI.SA_Back_Faster		, -1280.0f	, 0.2f));
		Common.Add(ScenarioAI.SA_Back_Slow			, new ScenarioData(ScenarioAI.SA_Back_Slow			, -160.0f	, 1.5f)); 
		Common.Add(ScenarioAI.SA_Back_Slower		, new ScenarioData(ScenarioAI.SA_Back_Slower		, -80.0f	, 1f));
		
		//항상 앞으로 가는 녀석들..
		Common.Add(ScenarioAI.SA_Run				, new ScenarioData(ScenarioAI.SA_Run				, 160.0f	, 1.5f));
		Common.Add(ScenarioAI.SA_Run_Fast			, new ScenarioData(ScenarioAI.SA_Run_Fast			, 320.0f	, 0.75f)); 
		Common.Add(ScenarioAI.SA_Run_Faster 		, new ScenarioData(ScenarioAI.SA_Run_Faster			, 480.0f	, 0.5f));
		Common.Add(ScenarioAI.SA_Run_Slower			, new ScenarioData(ScenarioAI.SA_Run_Slower			, 80.0f		, 1f));

		// 특별 퍼포먼스 녀석들. 
		Common.Add(ScenarioAI.SA_Back_Slow_DontKnow , new ScenarioData(ScenarioAI.SA_Back_Slow_DontKnow, -160.0f	, 1.5f));
		Common.Add(ScenarioAI.SA_Run_Fast_PlayerHit	, new ScenarioData(ScenarioAI.SA_Run_Fast_PlayerHit	, 320.0f	, 0.75f));
		Common.Add(ScenarioAI.SA_Stay				, new ScenarioData(ScenarioAI.SA_Stay				, 0.0f		, 1.0f));	// ai가 멈춘다.
		Common.Add(ScenarioAI.SA_Stay_Effect		, new ScenarioData(ScenarioAI.SA_Stay_Effect		, 0.0f		, 1.0f));	// ai가 멈춘다 + 이펙트.
		Common.Add(ScenarioAI.SA_Run_Fast_Effect	, new ScenarioData(ScenarioAI.SA_Run_Fast_Effect	, 320.0f	, 1.75f));// 빨리 뛰면서 사라진다

	}

    /// <summary>
    /// Loads the model from tempFilePath and enables the per-frame update.
    /// </summary>
    public void LoadCharacter()
    {
        OnLoadCharacter(tempFilePath);
        LoadAnlCk = true;
    }
    /// <summary>
    /// Resets the runner to standing ahead. StopAIAciton runs before runningAI is set to
    /// RAI_ScenarioEnd, so the queue is cleared only if that mode was already set.
    /// </summary>
    public override void ReStart()
    {
        StopAIAciton();
        State = Obj_State.OS_NONE;
        this.type2 = Player.Obj_Type2.OT2_NORMAL;
        runningAI = RunningAI.RAI_ScenarioEnd;
        AIState = RunnerAi.STT_AHEAD;
        boneAnimation();
    }

    /// <summary>
    /// Every physics step: the restart scroll, or physics, scheduling, fall checks and then
    /// horizontal movement.
    /// </summary>
    void FixedUpdate()
    {
        if (!LoadAnlCk)
        {
            return;
        }

        // After Game_ReStart the runner only drifts left at the world's scroll speed for the
        // current game state. At 60 fps smoothDeltaTime * 60 is about 1, so each step moves about
        // the configured value. GS_GAMEOVER holds it still.
        if (game_restartChek)
        {
            switch (gameInfo.GameState)
            {
                case GameInfo.GS_State.GS_StartDashBoost: t.position += Vector3.left * Time.smoothDeltaTime * GameInfo.StartDashBoostMove * 60; break;
                case GameInfo.GS_State.GS_StartDashItem: t.position += Vector3.left * Time.smoothDeltaTime * GameInfo.StartDashItemMove * 60; break;
                case GameInfo.GS_State.GS_LastSpurt: t.position += Vector3.left * Time.smoothDeltaTime * GameInfo.LastSpurtBoostMove * 60; break;
                case GameInfo.GS_State.GS_RunFast: t.position += Vector3.left * Time.smoothDeltaTime * GameInfo.RunFastMove * 60; break;
                case GameInfo.GS_State.GS_GAMEOVER: break;
                default: t.position += Vector3.left * Time.smoothDeltaTime * gameInfo.GameMove[(int)gameInfo.gamespeed] * 60; break;
            }
            return;
        }


        // HeroAction runs first so that the ground state is settled before a new step starts and
        // before the horizontal movement.
        HeroAction(Time.fixedDeltaTime);
        OnAIAction();

        DropDieCheck();

        // 시나리오 테이블을 실행중
        if (ScenarioList.Count > 0)
        {
            // The head step drives the movement on every frame until its timer in AI_ACtion1
            // removes it.
            AI_MoveAction(Common[ScenarioList[0]]);
        }
    }

    /// <summary>
    /// Same reset as ReStart, and it also switches FixedUpdate to scroll-only mode for good.
    /// </summary>
    public void Game_ReStart()
    {
        StopAIAciton();
        State = Obj_State.OS_NONE;
        this.type2 = Player.Obj_Type2.OT2_NORMAL;
        runningAI = RunningAI.RAI_ScenarioEnd;
        AIState = RunnerAi.STT_AHEAD;
        boneAnimation();

        game_restartChek = true;
    }

    /// <summary>
    /// Gives an upward kick from the per-speed jump table. It is used when no ground is found under
    /// the runner, so it hops before falling.
    /// </summary>
    void initJump()
    {
        velocity.y = this.gameInfo.JumpSpeed[(int)gameInfo.gamespeed];
    }

    /// <summary>
    /// Casts three downward rays from the left, centre and right of the collider, starting at
    /// height rayY, and returns the highest hit point above y = 0. It returns Vector3.zero when
    /// there is no such hit.
    /// </summary>
    private Vector3 GetGroundHit()
    {
        float height1 = (collider.bounds.size.y / 2) + 10;
        Vector3 center1 = collider.bounds.center;
        // The probe height is a quarter of the box height below its centre. For a centre y of 100
        // and extents.y of 40 it is 80.
        float center = center1.y - (collider.bounds.extents.y * 0.5f);

        // rayY only rises here. Later in this method it is reset to this call's centre, so after a
        // drop from 80 to 70 the rays still start at 80 once before starting at 70.
        if (center >= rayY)
        {
            rayY = center;
        }

        Vector3 leftOrigin = new Vector3(0, 0, 0);
        Vector3 rightOrigin = new Vector3(0, 0, 0);
        Vector3 centerOrigin = new Vector3(0, 0, 0);
        // The side offsets are not equal. For a width of 40, the left ray starts 30 units left of
        // centre and the right ray 20 units right.
        leftOrigin.x = center1.x - ((collider.bounds.size.x / 4) + 20);
        leftOrigin.y = rayY;
        leftOrigin.z = center1.z;
        rightOrigin.x = center1.x + ((collider.bounds.size.x / 4) + 10);
        rightOrigin.y = rayY;
        rightOrigin.z = center1.z;
        centerOrigin.x = center1.x;
        centerOrigin.y = rayY;
        centerOrigin.z = center1.z;
        rayY = center;

        Ray Result_Ray = new Ray(leftOrigin, Vector3.down);
        Ray Result_Ray1 = new Ray(rightOrigin, Vector3.down);
        Ray Result_Ray2 = new Ray(centerOrigin, Vector3.down);

        RaycastHit[] hits = new RaycastHit[3];

        // The ray length is unbounded. A miss leaves the default hit, whose collider is null, and
        // the loop below skips it.
        if (Physics.Raycast(Result_Ray, out hits[0], float.MaxValue, collisionLayer.value))
        {
        }
        if (Physics.Raycast(Result_Ray1, out hits[1], float.MaxValue, collisionLayer.value))
        {
        }
        if (Physics.Raycast(Result_Ray2, out hits[2], float.MaxValue, collisionLayer.value))
        {
        }

        Vector3 groundPoint;

        groundPoint = new Vector3();

        // groundPoint starts at zero and only takes higher hits, so ground at or below y = 0
        // counts as no ground.
        for (int i = 0; i < 3; i++)
        {
            if (hits[i].collider != null)
            {
                if (groundPoint.y < hits[i].point.y)
                    groundPoint = hits[i].point;
            }
        }

        return groundPoint;
    }

    /// <summary>
    /// Two passes. The first switch changes the state from ground checks, the second applies
    /// velocity for the resulting state, and then the animation is refreshed.
    /// </summary>
    void HeroAction(float time)
    {
        switch (State_vaule)
        {
            // Once the landing clip ends the state moves to OS_MOVE. Both branches then run the
            // same ground test: no ground starts a jump, and standing more than 10 units above the
            // ground starts a fall with zero vertical speed.
            case Obj_State.OS_MOVEEND:
                {
                    if (!_boneAnimation.IsPlaying(AniPlayIndex))
                    {
                        State_vaule = Obj_State.OS_MOVE;
                        {
                            chkGround = GetGroundHit();
                            if (chkGround.x == 0 && chkGround.y == 0)
                            {
                                State_vaule = Obj_State.OS_JUMP;
                                this.initJump();
                            }
                            else
                            {
                                Vector3 pos = t.position;
                                if (pos.y > chkGround.y + 10)
                                {
                                    State_vaule = Obj_State.OS_LAND;
                                    velocity.y = 0;
                                }
                            }
                        }
                    }
                    else
                    {
                        chkGround = GetGroundHit();
                        if (chkGround.x == 0 && chkGround.y == 0)
                        {
                            State_vaule = Obj_State.OS_JUMP;
                            this.initJump();
                        }
                        else
                        {
                            Vector3 pos = t.position;
                            if (pos.y > chkGround.y + 10)
                            {
                                State_vaule = Obj_State.OS_LAND;
                                velocity.y = 0;
                            }
                        }
                    }
                }

                break;
            case Obj_State.OS_JUMP:
            case Obj_State.OS_JUMP1:
                // Once vertical speed turns negative the jump has passed its apex and the runner
                // switches to landing.
                if (velocity.y < 0)
                    State_vaule = Obj_State.OS_LAND;
                break;
            case Obj_State.OS_LAND:
                {
                    // Caps the falling speed: any velocity.y lower than fallSpeedMax is raised to
                    // it.
                    if (velocity.y < gameInfo.fallSpeedMax)
                    {
                        velocity.y = gameInfo.fallSpeedMax;
                    }
                    chkGround = GetGroundHit();
                    // Landing is tested only against ground above y = 0. On contact the runner is
                    // snapped 1.2 units above the hit and enters OS_MOVEEND.
                    if (chkGround.y > 0)
                    {
                        Vector3 pos = t.position;
                        if (pos.y <= chkGround.y)
                        {
                            State_vaule = Obj_State.OS_MOVEEND;
                            tempPostion = t.position;
                            tempPostion.y = chkGround.y + 1.2f;
                            t.position = tempPostion;
                            tempPostion.x = tempPostion.y = tempPostion.z = 0.0f;
                        }
                    }
                }
                break;
            case Obj_State.OS_MOVE:
                chkGround = GetGroundHit();
                if (chkGround.x == 0 && chkGround.y == 0)
                {
                    State_vaule = Obj_State.OS_JUMP;
                    this.initJump();
                }
                else
                {
                    Vector3 pos = t.position;
                    if (pos.y > chkGround.y + 10)
                    {
                        State_vaule = Obj_State.OS_LAND;
                        velocity.y = 0;
                    }
                }
                break;
            // A dead runner stays in OS_DIE. Touching the ground only pins it 2 units above the
            // hit and stops its motion. Otherwise it keeps falling under gravity until
            // DropDieCheck respawns it.
            case Obj_State.OS_DIE:
                {
                    chkGround = GetGroundHit();
                    if (chkGround.y > 0)
                    {
                        if (t.position.y <= chkGround.y)
                        {
                            Vector3 diePos = t.position;
                            diePos.y = chkGround.y + 2.0f;
                            t.position = diePos;
                            velocity = Vector3.zero;
                        }
                    }
                }
                break;
            // States without their own case, such as OS_NONE and OS_FLY, only switch to a jump
            // when no ground is found.
            default:
                {
                    chkGround = GetGroundHit();
                    if (chkGround.x == 0 && chkGround.y == 0)
                    {
                        State_vaule = Obj_State.OS_JUMP;
                        this.initJump();
                    }
                }
                break;
        }

        switch (State_vaule)
        {
            case Obj_State.OS_NONE:
                break;
            case Obj_State.OS_MOVEEND:
                {
                    if (!_boneAnimation.IsPlaying(AniPlayIndex))
                    {
                        State_vaule = Obj_State.OS_MOVE;
                    }
                    velocity.y = 0;
                }
                break;
            case Obj_State.OS_FLY:
                // Flying moves by velocity without adding gravity.
                t.position += velocity * time;
                break;
            case Obj_State.OS_MOVE:
                velocity.y = 0;
                break;
            case Obj_State.OS_JUMP:
            case Obj_State.OS_LAND:
            case Obj_State.OS_DIE:
                // Gravity is taken from the per-speed table. With a gravity of 1000 and a 0.02 s
                // step, velocity.y drops by 20 each step before the position moves.
                velocity.y -= gameInfo.Gravity[(int)gameInfo.gamespeed] * time;
                t.position += velocity * time;
                break;
        }

        boneAnimation();
    }

    /// <summary>
    /// Returns false when the current state already counts as dead. Otherwise it clears the queue
    /// (which also reopens it), queues a fast move backwards and sets STT_DIEACTION, which makes
    /// AI_MoveAction turn any positive speed negative.
    /// </summary>
    public bool OnDieAction()
    {
        if (gameInfo.IsCurDie(State_vaule))
        {
            return false;
        }
        MustStopAIAciton();
        State_vaule = Obj_State.OS_DIE;
        this.ScenarioList_Add(ScenarioAI.SA_Back_Fast);
        boneAnimation();
        this.AIState = RunnerAi.STT_DIEACTION;
        Effect_RunFast_Char.SetActive(false);
        return true;
    }
    /// <summary>
    /// Forces RAI_ScenarioEnd so that StopAIAciton clears the queue and SA_Stay is accepted.
    /// Switching to RAI_Backing afterwards blocks further steps until SA_Stay expires.
    /// </summary>
    public void FeverAIAciton()
    {
        this.runningAI = RunningAI.RAI_ScenarioEnd;
        this.StopAIAciton();
        State_vaule = Obj_State.OS_MOVE;
        this.ScenarioList_Add(ScenarioAI.SA_Stay);
        this.runningAI = RunningAI.RAI_Backing;
        boneAnimation();
    }
    /// <summary>
    /// Same pattern as FeverAIAciton, but it queues a fast move backwards and marks the runner
    /// STT_DIEACTION so that even forward steps move it left.
    /// </summary>
    public void OnSlowMoveAction()
    {
        if (gameInfo.IsCurDie(State_vaule))
            return;
        this.runningAI = RunningAI.RAI_ScenarioEnd;
        this.StopAIAciton();
        State_vaule = Obj_State.OS_MOVE;
        this.ScenarioList_Add(ScenarioAI.SA_Back_Fast);
        boneAnimation();
        this.runningAI = RunningAI.RAI_Backing;
        this.AIState = RunnerAi.STT_DIEACTION;
    }

    /// <summary>
    /// Queues three PlayerHit steps. After the third one expires, AI_ACtion1 re-adds it and reopens
    /// the queue, so the step keeps repeating.
    /// </summary>
    public void OnPlayDieAction()
    {
        this.runningAI = RunningAI.RAI_ScenarioEnd;
        this.StopAIAciton();
        ScenarioList_Add(ScenarioAI.SA_Run_Fast_PlayerHit);
        ScenarioList_Add(ScenarioAI.SA_Run_Fast_PlayerHit);
        ScenarioList_Add(ScenarioAI.SA_Run_Fast_PlayerHit);
        AIState = RunnerAi.STT_PLAYDIE;
        this.runningAI = RunningAI.RAI_Backing;
    }

    /// <summary>
    /// The step is queued only if runningAI is RAI_ScenarioEnd, but the state is set to OS_MOVE
    /// either way.
    /// </summary>
    public void Game_Start(ScenarioAI sa)
    {
        ScenarioList_Add(sa);
        State_vaule = Obj_State.OS_MOVE;
    }

    /// <summary>
    /// Silently drops the step unless runningAI is RAI_ScenarioEnd. For example, after FeverInit
    /// sets RAI_Runnig, further steps are ignored until its SA_Run expires.
    /// </summary>
    public void ScenarioList_Add(ScenarioAI sa)
    {
        if (this.runningAI != RunningAI.RAI_ScenarioEnd)
            return;
        ScenarioList.Add(sa);
    }

    public void ScenarioList_Clear()
    {
        ScenarioList.Clear();
    }

    /// <summary>
    /// 캐릭터 이동 
    /// </summary>

	private void CharacterMove (Vector3 _move){
		// Translate with one argument moves in the object's local axes. Inside FixedUpdate,
		// Time.deltaTime returns the fixed step. Example: speed 320, moveSpeed 1.25 and a 0.02 s
		// step give 8 units.
		t.Translate (_move * Time.deltaTime);
	}
    

    // 시나리오 이행 라우틴... ㅡㅡ;,
    protected IEnumerator AI_ACtion1(ScenarioData _scd, float time)
    {
        // Waits for the step's scaled duration, then frees OnAIAction to start the next step.
        yield return new WaitForSeconds(time);
        AiActionCk = false;

        // 마지막 시나리오가 동작하는 경우.. 그 시나리오를 유지.
        if (ScenarioList.Count > 0)
        {
            // Pops the head. If that empties the queue, the same step is put back and the mode
            // returns to RAI_ScenarioEnd, so the runner keeps doing its last step and new steps
            // are accepted again.
            ScenarioAI s = ScenarioList[0];
            ScenarioList.RemoveAt(0);

            if (ScenarioList.Count == 0)
            {
                ScenarioList.Add(s);
                this.runningAI = RunningAI.RAI_ScenarioEnd;
            }
        }
    }

    // 시나리오 이행 메소드.
    protected void AI_MoveAction(ScenarioData _scd)
    {
        // Applies the head step's horizontal motion for this frame, keeping the runner between x =
        // -170 and x = 1200 and updating AI_State when it reaches an edge.
        switch (_scd.Scenario)
        {
            // Standing steps add no horizontal motion.
            case ScenarioAI.SA_Stay:
                break;
            // 정지 이펙트
            case ScenarioAI.SA_Stay_Effect:
                Effect_RunFast_Char.SetActive(true);
                break;
            // 이펙트 앞으로 사라진다.. ㅡㅡ;,
            case ScenarioAI.SA_Run_Fast_Effect:
                // Moves right until x reaches 1200, then hides the effect and marks the runner as
                // ahead.
                if (_scd.speed > 0)
                {
                    Vector3 pos = t.position;
                    if (pos.x < 1200)
                    {
                        CharacterMove(Vector3.right * _scd.speed * moveSpeed);
                    }
                    else
                    {
                        Effect_RunFast_Char.SetActive(false);

                        if (AI_State == RunnerAi.STT_AHEAD)
                            return;
                        AI_State = RunnerAi.STT_AHEAD;
                    }
                }
                break;
            default:
                // In STT_DIEACTION a positive speed is replaced by a negated copy. The shared
                // entry in Common is left as it is, so later lookups still see the original speed.
                if (AI_State == RunnerAi.STT_DIEACTION)
                {
                    if (_scd.speed > 0)
                        _scd = new ScenarioData(_scd.Scenario, _scd.speed * -1.0f, _scd.time);
                }

                if (_scd.speed > 0)
                {
                    // 1200 is the right limit. Past it, movement stops, the effect is hidden and
                    // the runner becomes STT_AHEAD in OS_MOVE.
                    if (t.position.x < 1200)
                    {
                        if (AI_State == RunnerAi.STT_DIEACTION)
                        {
                            CharacterMove(Vector3.right * _scd.speed * moveSpeed);
                        }
                        else
                            CharacterMove(Vector3.right * _scd.speed * moveSpeed);

                    }
                    else
                    {

                        Effect_RunFast_Char.SetActive(false);

                        if (AI_State == RunnerAi.STT_AHEAD)
                            return;
                        AI_State = RunnerAi.STT_AHEAD;
                        State_vaule = Obj_State.OS_MOVE;
                    }
                }
                else
                {
                    // -170 is the left limit. A runner still to its right keeps moving at the
                    // negative speed.
                    if (t.position.x > -170.0f)
                    {
                        CharacterMove(Vector3.right * _scd.speed * moveSpeed);
                    }
                    else if (this.Other)
                    {
                        AI_State = RunnerAi.STT_AHEAD;
                        State_vaule = Obj_State.OS_MOVE;
                        this.ScenarioList.RemoveAt(0);
                        this.ScenarioList.Add(ScenarioAI.SA_Run);
                        this.t.position = new Vector3(1100, this.t.position.y, this.t.position.z);
                        break;
                    }
                    else
                    {

                        // Otherwise the runner stops at the left edge and is marked STT_BEHIND in
                        // OS_MOVE.
                        if (AI_State == RunnerAi.STT_BEHIND)
                            return;
                        AI_State = RunnerAi.STT_BEHIND;
                        State_vaule = Obj_State.OS_MOVE;
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Maps State_vaule and type2 to an animation index and plays it only when the index changes.
    /// OS_LAND has no OT2_SLOW case, so in that combination it keeps the previous index.
    /// </summary>
    public void boneAnimation()
    {
        if (this._boneAnimation == null)
        {
            return;
        }
        switch (State_vaule)
        {
            case Obj_State.OS_NONE: AniState = 0; break;
            case Obj_State.OS_MOVEEND:
                {
                    switch (type2)
                    {
                        case Player.Obj_Type2.OT2_NORMAL: AniState = 28; break;
                        case Player.Obj_Type2.OT2_SLOW: AniState = 29; break;
                        case Player.Obj_Type2.OT2_DANGER: AniState = 30; break;
                        case Player.Obj_Type2.OT2_SMILE: AniState = 31; break;
                        case Player.Obj_Type2.OT2_ATTACK: AniState = 32; break;
                        case Player.Obj_Type2.OT2_ATTACK2: AniState = 33; break;

                    }
                }
                break;
            case Obj_State.OS_MOVE:
                {
                    switch (type2)
                    {
                        case Player.Obj_Type2.OT2_NORMAL: AniState = 1; break;
                        case Player.Obj_Type2.OT2_SLOW: AniState = 2; break;
                        case Player.Obj_Type2.OT2_DANGER: AniState = 3; break;
                        case Player.Obj_Type2.OT2_SMILE: AniState = 4; break;
                        case Player.Obj_Type2.OT2_ATTACK: AniState = 5; break;
                        case Player.Obj_Type2.OT2_ATTACK2: AniState = 6; break;
                    }
                }
                break;
            case Obj_State.OS_JUMP:
                {
                    switch (type2)
                    {
                        case Player.Obj_Type2.OT2_NORMAL: AniState = 7; break;
                        case Player.Obj_Type2.OT2_SLOW: AniState = 8; break;
                        case Player.Obj_Type2.OT2_DANGER: AniState = 9; break;
                        case Player.Obj_Type2.OT2_SMILE: AniState = 10; break;
                        case Player.Obj_Type2.OT2_ATTACK: AniState = 11; break;
                        case Player.Obj_Type2.OT2_ATTACK2: AniState = 12; break;
                    }
                }
                break;
            case Obj_State.OS_JUMP1: AniState = 21; break;

            case Obj_State.OS_FLY: AniState = 27; break;
            case Obj_State.OS_LAND:
                {
                    switch (type2)
                    {
                        case Player.Obj_Type2.OT2_NORMAL: AniState = 14; break;
                        case Player.Obj_Type2.OT2_DANGER: AniState = 16; break;
                        case Player.Obj_Type2.OT2_SMILE: AniState = 17; break;
                        case Player.Obj_Type2.OT2_ATTACK: AniState = 18; break;
                        case Player.Obj_Type2.OT2_ATTACK2: AniState = 19; break;
                    }
                }
                break;
            case Obj_State.OS_DIE: AniState = 25; break;

        }

        // A finished clip resets type2 to normal. This affects the next call, because AniState for
        // this call has already been chosen.
        if (!_boneAnimation.isPlaying)
        {
            type2 = Player.Obj_Type2.OT2_NORMAL;
        }

        if (AniPlayIndex != AniState)
        {
            this._boneAnimation.Play(AniState);
            AniPlayIndex = AniState;
        }
    }
    /// <summary>
    /// Chooses type2 from the scenario. SA_Stay_Effect has no case and keeps the current variant.
    /// In STT_DIEACTION it also forces OS_DIE, whatever the scenario.
    /// </summary>
    protected void boneAnimation(ScenarioAI scenario)
    {
        aniMoveState = 0;
        switch (scenario)
        {
			case ScenarioAI.SA_Back: type2 = Player.Obj_Type2.OT2_SLOW;break;
			case ScenarioAI.SA_Back_Fast: type2 = Player.Obj_Type2.OT2_SLOW; break;
			case ScenarioAI.SA_Back_Faster: type2 = Player.Obj_Type2.OT2_SLOW; break;
			case ScenarioAI.SA_Back_Slow: type2 = Player.Obj_Type2.OT2_DANGER; break;
			case ScenarioAI.SA_Back_Slower: type2 = Player.Obj_Type2.OT2_ATTACK; break;
			case ScenarioAI.SA_Run: type2 = Player.Obj_Type2.OT2_ATTACK2;break;
			case ScenarioAI.SA_Run_Fast: type2 = Player.Obj_Type2.OT2_ATTACK2; break;
			case ScenarioAI.SA_Run_Faster: type2 = Player.Obj_Type2.OT2_SMILE; break;
			case ScenarioAI.SA_Run_Slower: type2 = Player.Obj_Type2.OT2_ATTACK; break;
			case ScenarioAI.SA_Back_Slow_DontKnow: type2 = Player.Obj_Type2.OT2_NORMAL; break;
			case ScenarioAI.SA_Run_Fast_PlayerHit: type2 = Player.Obj_Type2.OT2_SMILE; break;
			case ScenarioAI.SA_Stay: type2 = Player.Obj_Type2.OT2_SMILE; break;
			case ScenarioAI.SA_Run_Fast_Effect: type2 = Player.Obj_Type2.OT2_ATTACK2; break;
        }

        if (AIState == RunnerAi.STT_DIEACTION)
        {
            aniMoveState = 25;
            State_vaule = Obj_State.OS_DIE;
        }
    }

    // AI의 시나리오 테이블 실행.
    private void OnAIAction()
    {
        // Starts the next step when there is a player, the queue is not empty, no timer is pending
        // and the delay has run out. It looks up the head in Common, picks a speed multiplier and
        // starts the timer coroutine.
        if (gameInfo == null)
        {
            gameInfo = GameInfo.GetInstance();
        }

        if (gameInfo.player == null)
            return;

        if (ScenarioList.Count <= 0)
        {
            return;
        }
        if (AiActionCk)
        {
            return;
        }

        // The delay is spent before any step starts. The indicator appears only on the frame where
        // the delay crosses below zero in RAI_Backing mode. A delay that lands exactly on zero
        // shows nothing.
        if (this.delayAIAction > 0)
        {
            this.delayAIAction -= Time.deltaTime;

            if (this.delayAIAction < 0 && this.runningAI == RunningAI.RAI_Backing)
            {
                ChasingIndicator.Instance.ShowIndicator(this.Charactor, this, 3.1f);

            }

            return;
        }

        ScenarioAI scenario = ScenarioList[0];
        ScenarioData _scd = Common[scenario];

        AiActionCk = true;
        // The slower steps always use a multiplier of 1.0. Random.Range with integers excludes the
        // maximum, so other steps get 0.75 to 1.49. Example: 125 gives 1.25, so SA_Run_Fast lasts
        // 0.75 / 1.25 = 0.6 s.
        if (scenario == ScenarioAI.SA_Back_Slower || scenario == ScenarioAI.SA_Run_Slower)
        {
            moveSpeed = 1.0f;
        }
        else
            moveSpeed = (float)UnityEngine.Random.Range(75, 150) * 0.01f;

        // boneAnimation(scenario) runs before boneAnimation() so that the new type2 and any forced
        // death state feed into the chosen index.
        StartCoroutine(AI_ACtion1(_scd, (_scd.time / moveSpeed)));
        boneAnimation(scenario);
        boneAnimation();
    }

    /// <summary>
    /// Plays a throw animation, spawns an object at x and y = 238, plays a clip chosen by flag
    /// (flag values other than 0, 1 and 2 spawn the object without playing a clip), then returns
    /// the runner to its normal run after 0.8 s.
    /// </summary>
    public void ThrowBall(int flag, float x)
    {
        _boneAnimation.CrossFade("move_06", 0.05f);
        Ball = gameManagerbehaviour.OnGameObject(61, new Vector3(x, 238f, t.position.z), Quaternion.identity, Vector3.one);
        switch (flag)
        {
            case 0:
                {
                    switch (UnityEngine.Random.Range(0, 4))
                    {
                        case 0: Ball.transform.GetChild(0).transform.animation.PlayEx("Minigame_party1_01"); break;
                        case 1: Ball.transform.GetChild(0).transform.animation.PlayEx("Minigame_party1_01"); break;
                        case 2: Ball.transform.GetChild(0).transform.animation.PlayEx("Minigame_party1_01"); break;
                        case 3: Ball.transform.GetChild(0).transform.animation.PlayEx("Minigame_party1_01"); break;
                        default: break;
                    }
                }
                break;
            case 1:
                {
                    switch (UnityEngine.Random.Range(0, 4))
                    {
                        case 0: Ball.transform.GetChild(0).transform.animation.PlayEx("Minigame_party2_01"); break;
                        case 1: Ball.transform.GetChild(0).transform.animation.PlayEx("Minigame_party2_01"); break;
                        case 2: Ball.transform.GetChild(0).transform.animation.PlayEx("Minigame_party2_01"); break;
                        case 3: Ball.transform.GetChild(0).transform.animation.PlayEx("Minigame_party2_01"); break;
                        default: break;
                    }
                }
                break;
            case 2:
                {
                    switch (UnityEngine.Random.Range(0, 4))
                    {
                        case 0: Ball.transform.GetChild(0).transform.animation.PlayEx("Minigame_party3_01"); break;
                        case 1: Ball.transform.GetChild(0).transform.animation.PlayEx("Minigame_party3_01"); break;
                        case 2: Ball.transform.GetChild(0).transform.animation.PlayEx("Minigame_party3_01"); break;
                        case 3: Ball.transform.GetChild(0).transform.animation.PlayEx("Minigame_party3_01"); break;
                        default: break;
                    }
                }
                break;
        }
        StartCoroutine(RunNormal());
    }

    IEnumerator RunNormal()
    {
        yield return new WaitForSeconds(0.8f);
        _boneAnimation.CrossFade("move_00", 0.05f);
    }

    /// <summary>
    /// Plays index 3 at once and switches to index 1 after 0.8 s through hitAiMotion.
    /// </summary>
    public void HitAiMotion()
    {
        _boneAnimation.Play(3);
        StartCoroutine(hitAiMotion());
    }

    public IEnumerator hitAiMotion()
    {
        yield return new WaitForSeconds(0.8f);
        _boneAnimation.Play(1);
    }
    /// <summary>
    /// Clears the queue first, which reopens it, then respawns the runner by side. Ahead, unset and
    /// player-hit runners go to x = 1100 with SA_Run, and behind or dying runners go to x = -120
    /// with SA_Back. The mode set afterwards blocks further steps until that one expires.
    /// </summary>
    public void FeverInit()
    {
        MustStopAIAciton();
        switch (this.AI_State)
        {
            case RunnerAi.STT_NONO:
            case RunnerAi.STT_PLAYDIE:
            case RunnerAi.STT_AHEAD:
                t.position = new Vector3(1100, t.position.y, t.position.z); ScenarioList_Add(ScenarioAI.SA_Run);
                this.runningAI = RunningAI.RAI_Runnig;
                break;
            case RunnerAi.STT_BEHIND:
            case RunnerAi.STT_DIEACTION:
                t.position = new Vector3(-120, t.position.y, t.position.z); ScenarioList_Add(ScenarioAI.SA_Back);
                this.runningAI = RunningAI.RAI_Backing;
                break;
        }
    }

    /// <summary>
    /// A dead runner below y = -130 respawns at y = 300 on its own side. A runner below -30
    /// otherwise gets its queue cleared on every frame and, if not yet dead, is thrown upward and
    /// marked dead.
    /// </summary>
    public void DropDieCheck()
    {
        if (t.position.y < -130 && State_vaule == Obj_State.OS_DIE)
        {
            if (AI_State == RunnerAi.STT_BEHIND)
            {
                State_vaule = Obj_State.OS_MOVE;
                t.position = new Vector3(-170, 300, t.position.z);

                boneAnimation();
            }
            else
            {

                State_vaule = Obj_State.OS_MOVE;
                t.position = new Vector3(1100, 300, t.position.z);
                boneAnimation();
            }
        }

        else if (t.position.y < -30)
        {
            MustStopAIAciton();
            if (State_vaule != Obj_State.OS_DIE)
            {
                initJump();
                State_vaule = Obj_State.OS_DIE;
            }
        }

        // Nothing in this class clears WaterSplash. So once OnGameEffect returns an object, the
        // splash and water sound are not triggered again for this runner.
        if (t.position.y < 30 && WaterSplash == null)
        {
            // 캐릭터가 바다에 빠졌다..
            WaterSplash = gameManagerbehaviour.OnGameEffect(83, t.position);
            GameSoundBehaviour.Instance.PlaySound(GameDefine.GameSound.game_water);
        }
    }
}
