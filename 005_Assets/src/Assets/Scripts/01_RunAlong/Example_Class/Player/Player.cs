/*
 * Runs the player character of a side-scrolling race. HeroAction, called from FixedUpdate, first
 * moves the player for its Obj_State and then checks ground contact to switch between running,
 * jumping, falling, flying and dying. A second layer, type2, holds the expression; boneAnimation
 * combines it with the state and plays a new bone animation clip only when the choice changes.
 * Touches arrive through TouchDownAction and TouchUpAction, and pickups, obstacles and other
 * runners through OnTriggerEnter; these start power-ups that end through Timer callbacks advanced
 * in FixedUpdate or through coroutines. Game state, stamina and scores live on gameInfo, and falls
 * or hits lead to OnDie, which either revives the player by flight or runs the game-over sequence.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using common.util;

public class Player : Character
{
    /// <summary>
    /// Floor height the player is snapped to when run fast or invincibility carries them over a
    /// gap. The 152f checks in HeroAction sit just above it, and GetGroundHit reports it as the
    /// ground during fever.
    /// </summary>
    private const float GROUND_HEIGHT = 151.2f;
    /// <summary>
    /// Layer mask for the three downward raycasts in GetGroundHit; only colliders in these layers
    /// count as ground.
    /// </summary>
    public LayerMask collisionLayer;
    GameObject Ball;
    GameObject RunEffect;
    BaseEffect runeff;
    /// <summary>
    /// 0 while the giant grows, 1 after GiantTimer fires SCaleDo1 and shrinking begins. GiantCurCnt
    /// is the step count read by SCaleDo: 0 to 10 while growing, up to 20 while shrinking.
    /// </summary>
    private int GiantState = 0;
    private float GiantCurCnt = 0;
    public bool StartDash = false;
    public bool Giant = false;
    public bool Starupgrade = false;
    public bool Coinupgrade = false;
    public bool Magnet = false;
    public bool evasion = false;
    public bool unbeatable = false;
    public bool Shield = false;
    public bool Revival = false;
    public bool RevivalStopTime = false;
    public bool LastSpurt = false;
    public bool ItemRunFast = false;
    /// <summary>
    /// Set by a successful tread in OnTriggerEnter. While it is set, boneAnimation picks
    /// OT2_HitEnd; landing or the end of OS_MOVEEND clears it.
    /// </summary>
    bool Trample = false; //짓밟기 표정체크
    public bool laserCheack = false;
    public bool LastSpurtEnd = false;

    public bool SalvagedPet = false;
    public bool FeverState = false;
    public bool MagnetBoost = false;
    /// <summary>
    /// Pet rescues from falls still available. ReStart reads it from the pet's AT_CLIFF_REVIVAL and
    /// DropDieCheck decrements it. DyingPlusHPCnt is 1 or 0 and is spent in boneAnimation the first
    /// time stamina drops below 20 while running.
    /// </summary>
    public int SalvagedPetCnt = 0;
    public int DyingPlusHPCnt = 0;
    /// <summary>
    /// Scratch accumulator for the gauge drains in FixedUpdate. Each branch adds one step and
    /// zeroes it again in the same call, so nothing carries over between frames.
    /// </summary>
    private float gaugeTemp = 0;

    private GameObject Effect_Laser;
    private GameObject Effect_First;
    private GameObject Effect_Wind_01;
    private GameObject Effect_Wind_02;
    private GameObject Effect_Dash;
    private GameObject Effect_Shield;
    private GameObject Effect_Shield_Big;
    private GameObject Effect_RunFast_Char;
    private GameObject Effect_Magnet;
    private GameObject Effect_Magnet_Big;
    private GameObject Effect_Magnet_Item;
    private GameObject Effect_Magnet_Big_Item;
    private GameObject Effect_Giant;
    private GameObject Effect_Tornado;
    private GameObject Effect_Tornado_Big;
    private GameObject Effect_Sweat;
    private Effect_First effect_first;
    private Effect_Wind_01 effect_Wind_01;
    private Effect_Wind_02 effect_Wind_02;
    private Effect_Dash effect_Dash;
    private Effect_Shield effect_Shield;
    private Effect_Shield_Big effect_Shield_Big;
    private Effect_Giant effect_Giant;
    private Effect_RunFast_Charactor effect_RunFast_Char;
    private Effect_Sweat effect_Sweat;
    private Effect_Magnet effect_Magnet;
    private Effect_Magnet_Big effect_Magnet_Big;
    private Effect_Tornado effect_Tornado;
    private Effect_Tornado_Big effect_Tornado_big;
    private CharFontEffectPool charFontEffectPool;
    private InGameUiController ingameUi;
    private bool LuckPointCheck = false;
    private float FirstTimeChekck = 0;
    /// <summary>
    /// Air jumps taken since the last ground contact. TouchDownAction allows another while it is
    /// below 1 + AT_JUMPNUMBER; landing, treads and InitSpring reset it.
    /// </summary>
    private int JumpCnt = 0;
    private GameSoundBehaviour gameSoundBehaviour;
    private GameObject WaterSplash;
    /// <summary>
    /// Charge time in seconds the hero jump needs, taken from AT_JAMES_HERO in ReStart. At 0 the
    /// charge logic in FixedUpdate is skipped.
    /// </summary>
    private float james_hero = 0;
    /// <summary>
    /// Set when GameOverProc starts and cleared in ReStart. While it is set, pickups, obstacles,
    /// power-ups and further fall deaths are ignored.
    /// </summary>
    private bool bGameOverTriggerLock = false;

    /// <summary>
    /// Each timer is bound to its expiry handler in the constructor and, in this class, is advanced
    /// only by FixedUpdate after Game_Start. The timers therefore count scaled fixed time and do
    /// not run before the race begins.
    /// </summary>
    private Timer CoinUpgradeTimer;
    private Timer StarUpgradeTimer;
    private Timer MagnetTimer;
    private Timer GiantTimer;
    private Timer RunFastTimer;
    private Timer StartDashTimer;
    private Timer LaserTimer;
    private Timer BrownDashTimer;
    private Timer ChangeCoinTimer;
    private Timer RevivalEndTimer;

    public GameObject bonusTime;
    public GameObject hpUp;
    public GameObject hpDown;
    public GameObject hpUpCup;
    public InGameHp hpBar;

    /// <summary>
    /// Expression layer combined with State in boneAnimation to pick a clip. It changes
    /// independently of movement; for example, OT2_PUSHDMG holds for half a second after a hit.
    /// </summary>
    public enum Obj_Type2
    {
        OT2_NORMAL,
        OT2_SLOW,
        OT2_DANGER,
        OT2_SMILE,
        OT2_ATTACK,
        OT2_ATTACK2,
        OT2_HitEnd,
        OT2_FEVER,
        OT2_RunFast,
        OT2_PUSHDMG,
        OT2_HURRYUP,                //힘들다 표정
        OT2_Laser,
    };

    /// <summary>
    /// Working vector for the giant scale steps; OnGiant seeds it from the current scale.
    /// </summary>
    private Vector3 PlayerScale = new Vector3();
    private Vector3 ShieldScale = new Vector3();
    /// <summary>
    /// True while the screen is held outside fever and run fast. In OS_LAND it enables gliding when
    /// the character has AT_SEC_GLIDING; TouchUpAction and FeverInit clear it.
    /// </summary>
    private bool down = false;
    /// <summary>
    /// False until Game_Start. While it is false, FixedUpdate only keeps the hero character's idle
    /// clip going and skips timers, movement and death checks.
    /// </summary>
    private bool RunCheck = false;
    /// <summary>
    /// Blocks coin sounds for 0.1 second after one plays, so a burst of pickups produces a single
    /// sound.
    /// </summary>
    private bool JewelSoundPalyCheck = false;

    /// <summary>
    /// Binds each timer to its expiry handler. GiantTimer only starts the shrink through SCaleDo1,
    /// and RunFastTimer reaches ItemRunFastEnd through ItemRunfast.
    /// </summary>
    public Player()
    {
        TypeObj = (int)Obj_Type.OT_Player;
        CoinUpgradeTimer = new Timer(CoinupgradeDo);
        StarUpgradeTimer = new Timer(StarupgradeDo);
        MagnetTimer = new Timer(MagnetDo);
        GiantTimer = new Timer(SCaleDo1);
        RunFastTimer = new Timer(ItemRunfast);
        StartDashTimer = new Timer(StartDashEnd);
        LaserTimer = new Timer(OnLaserEnd);
        BrownDashTimer = new Timer(OnBrownDashEnd);
        ChangeCoinTimer = new Timer(ChangeCoinEnd);
        RevivalEndTimer = new Timer(RevivalEnd);
    }

    public override BaseObject.Obj_State State_vaule
    {
        get
        {
            return State;
        }
        set
        {
            // Entering any jump-like, fly, fever or die state reloads the upward speed from
            // JumpSpeed for the current gamespeed. This happens even when the state is already the
            // same, so setting OS_JUMP again gives a fresh impulse. OS_Spring is not listed;
            // InitSpring sets its own speed of 1.5 times.
            switch (value)
            {
                case BaseObject.Obj_State.OS_JUMP:
                case BaseObject.Obj_State.OS_JUMP1:
                case BaseObject.Obj_State.OS_TRAMPLEJUMP:
                case BaseObject.Obj_State.OS_FEVER:
                    initJump();
                    break;
                case BaseObject.Obj_State.OS_FLY:
                case BaseObject.Obj_State.OS_DIE:
                    initJump();
                    break;
            }
            State = value;
            // Every assignment refreshes the clip immediately, so code that sets State_vaule gets
            // the matching animation without a separate call.
            boneAnimation();
        }
    }

    /// <summary>
    /// In OS_LAND and the default branch it is multiplied by the step time (units per second).
    /// OS_FLY instead adds it directly each step as a displacement.
    /// </summary>
    private Vector3 velocity;
    private Vector3 groundHit;
    /// <summary>
    /// AniPlayIndex starts at -1, so the first boneAnimation call plays a clip. After that, a clip
    /// is played only when the computed AniState differs from it.
    /// </summary>
    private int AniState = 0;
    private int AniPlayIndex = -1;

    /// <summary>
    /// Spin dash active flag. Brown_DashCnt is its charge; FixedUpdate drains it while the flag is
    /// set, and OnBrownDashEnd zeroes it.
    /// </summary>
    public bool Brown_DashCheck = false;
    public float Brown_DashCnt = 0;

    /// <summary>
    /// Jumps counted toward the laser threshold AT_LASER. Once the laser fires, FixedUpdate drains
    /// it back toward 0.
    /// </summary>
    private float laserStartCnt = 0;

    /// <summary>
    /// Fixed seconds charged toward james_hero; HeroAction resets it when the hero blast fires.
    /// </summary>
    private float Jame_Glining = 0;
    public bool James_Hero = false;
    /// <summary>
    /// Scratch flags for the five diamond slots of one hero blast. Each flag is cleared as its slot
    /// is processed.
    /// </summary>
    private bool[] Diamond = new bool[5];

    public bool ChangCoin = false;

    public Obj_Type2 type2 = Obj_Type2.OT2_NORMAL;

    public GameObject Pet;
    /// <summary>
    /// Per-step displacements used by OS_FLY in HeroAction. FlyMoveY is recomputed every step;
    /// FlyMoveX is set by whatever starts the flight.
    /// </summary>
    float FlyMoveY = 0;
    float FlyMoveX = 0;

    /// <summary>
    /// Resets per-run state for a new race. Order matters for the last spurt: the random item sets
    /// LastSpurtMagnetTime to 6 before the ability adds to it, so the item plus an AT_LASTSPURT of
    /// 2 gives 8 seconds.
    /// </summary>
    public override void ReStart()
    {
        LuckPointCheck = false;
        dead = false;
        bGameOverTriggerLock = false;

        gameInfo.SetBonusRatio();

        // OS_NONE is not in the setter's jump list, so velocity is left alone and the ANI_NONE
        // clip is chosen.
        State_vaule = Obj_State.OS_NONE;
        type2 = Obj_Type2.OT2_NORMAL;
        RunCheck = false;
        Ranking = 4;
        tempPostion.x = 200f;
        tempPostion.y = 57f;
        // The second y assignment wins, so the player starts at (200, 149, -10).
        tempPostion.y = 149f;
        tempPostion.z = -10f;
        transform.position = tempPostion;
        // A revive booster in use arms one revival. OnDie checks Revival before falling back to
        // game over.
        if (UserAccount.IsItemUsed(ITEM_ID.BOOSTER_REVIVE))
        {
            Revival = true;
            gameInfo.IncrementMissionCnt(MissionCountType.CoinUpgrade);
        }

        if (gameInfo.randomItem == GameInfo.RandomItem.RI_LastSpurt)
        {
            LastSpurt = true;
            gameInfo.LastSpurtMagnetTime = 6;
        }
        if (GetCharAbilityList(ABILITYTYPE.AT_LASTSPURT) > 0)
        {
            LastSpurt = true;
            gameInfo.LastSpurtMagnetTime += GetCharAbilityList(ABILITYTYPE.AT_LASTSPURT);
        }
        LastSpurtEnd = false;

        // The timed-shield ability starts the run with a shield already up.
        if (GetCharAbilityList(ABILITYTYPE.AT_SEC_SHIELD) > 0)
        {
            OnShield();
        }

        if (gameInfo.pet.GetCharAbilityList(ABILITYTYPE.AT_CLIFF_REVIVAL) > 0)
        {
            // The ability value is truncated to a whole number of rescues, so 1.9 gives 1.
            SalvagedPetCnt = (int)gameInfo.pet.GetCharAbilityList(ABILITYTYPE.AT_CLIFF_REVIVAL);
        }
        if (gameInfo.pet.GetCharAbilityList(ABILITYTYPE.AT_DYING_PLUS_HP) > 0)
        {
            DyingPlusHPCnt = 1;
        }

        // Giant state is cleared directly here without SCaleDo1, so no shrink sound or effect swap
        // happens on restart.
        transform.localScale = Vector3.one;
        Giant = false;
        GiantState = 0;
        GiantCurCnt = 0;
        Magnet = false;
        Starupgrade = false;
        Coinupgrade = false;
        boneAnimation();
        // A zero gauge hides the slider, because SetSkillGauge deactivates it when the gauge is
        // not positive.
        SetSkillGauge(0, 190,false);
        DisableWind();
        if (UserAccount.SelectedGameCharID == ITEM_ID.JAMES_HERO)
        {
            gameManagerbehaviour.OnGameEffect((int)Obj_Type.OT_Effect_Hero_Start);
        }

        james_hero = GetCharAbilityList(ABILITYTYPE.AT_JAMES_HERO);
    }

    void OnEnable()
    {
        Singleton<Player>.OnEnable(this);
    }

    void OnDisable()
    {
        Singleton<Player>.OnDisable(this);
    }

    public static Player Instance
    {
        get
        {
            return Singleton<Player>.Instance;
        }
    }

    public override void Init()
    {
        base.Init();
        charFontEffectPool = CharFontEffectPool.Instance;
        ingameUi = InGameUiController.Instance;
        gameSoundBehaviour = GameSoundBehaviour.Instance;
        // Registers this instance on gameInfo, so code that reaches the player through
        // gameInfo.player works, including the die-state check in OnDie.
        gameInfo.player = this;

        string _file_name = GameData.GetCharFileName(UserAccount.SelectedGameCharID);

		// Prefab path: in the tutorial scene, a downloaded asset comes from Prefabs1/Char/ and a
		// built-in one from Prefabs1/Ani/. In other scenes, a downloaded asset uses the bare file
		// name and a built-in one Prefabs1/Ani/.
		if (Application.loadedLevelName == Scene.tutorial.ToString())
		{
			_file_name = GameConfig.DOWNLOAD_ASSET ?
                "Prefabs1/Char/" + _file_name : "Prefabs1/Ani/" + _file_name;
		}
		else
		{
			_file_name = GameConfig.DOWNLOAD_ASSET ?
				_file_name : "Prefabs1/Ani/" + _file_name;
		}

        OnLoadCharacter(_file_name);
        boneAnimation();
    }

    /// <summary>
    /// After the delay (Game_Start uses 1 second), shows the text for the run's random item. Only
    /// three items have a text; Defence_Up passes 20 as the shown value, and the others pass -1.
    /// </summary>
    protected IEnumerator BonusGameEffect(float time)
    {
        yield return new WaitForSeconds(time);
        switch (gameInfo.randomItem)
        {
            case GameInfo.RandomItem.RI_GoldDouble:
                charFontEffectPool.StartEffect("txt_coinx2", -1.0f);
                break;
            case GameInfo.RandomItem.RI_Candy_Point_Up:
                charFontEffectPool.StartEffect("txt_candyscore", -1.0f);
                break;
            case GameInfo.RandomItem.RI_Defence_Up:
                charFontEffectPool.StartEffect("txt_hpreduce", 20);
                break;
            default:
                break;
        }
    }

    public override void Game_Start()
    {
        // runeff must be set before TouchDownAction will act, since that method returns early
        // while runeff is null. Taps before Game_Start are therefore ignored.
        RunEffect = gameManagerbehaviour.OnGameEffect((int)Obj_Type.OT_Effect_MOVE);
        runeff = RunEffect.GetComponent<BaseEffect>();
        RunCheck = true;
        switch (gameInfo.GameState)
        {
            // A normal start runs on the ground. A start dash boost instead flies for 7 seconds
            // with a magnet and ends through StartDashTimer and StartDashEnd.
            case GameInfo.GS_State.GS_NORMAL:
                State_vaule = Obj_State.OS_MOVE;
                type2 = Obj_Type2.OT2_NORMAL;
                StartDash = false;
                StartCoroutine(BonusGameEffect(1.0f));
                break;
            case GameInfo.GS_State.GS_StartDashBoost:
                OnMagnet(gameInfo.StartDashMagnetTime);
                CenterFontEffectBehaviour.Instance.StartDash();
                StartDash = true;
                StartDashInit(7.0f);
                GameSoundBehaviour.Instance.PlayPriorSound(GameDefine.GameSound.game_boost);
                racemanager.RunFastAction();
                break;
            default:
                break;
        }


        if (InGameUiController.Instance != null)
        {
            for (int i = 0; i < BoosterSlot.BOOSTERS.Length; ++i)
            {
                if (UserAccount.IsItemUsed(BoosterSlot.BOOSTERS[i]))
                {
                    InGameUiController.Instance.itemSlot.ShowParticle(i);
                }
            }
        }
        // Queued slot removals are applied by RemoveSlot during the following FixedUpdate calls.
        ReMoveSlotItemlist.Add(ITEM_ID.BOOSTER_HP_PLUS);
		// Integer Range(0, 2) returns 0 or 1, so each music pair is picked half the time.
		if (UnityEngine.Random.Range(0, 2) % 2 == 0)
		{
			gameInfo.gameBGM = GameDefine.GameSound.music_game1;
			gameInfo.gameBGM2x = GameDefine.GameSound.music_game1_2X;
		}
		else
		{
            gameInfo.gameBGM = GameDefine.GameSound.music_game3;
			gameInfo.gameBGM2x = GameDefine.GameSound.music_game3_2X;
		}

		// The magnet random item shows its lasting magnet visual from the start of the race.
		if (gameInfo.randomItem == GameInfo.RandomItem.RI_Magnet)
		{
			OnMagnetBoost();
		}
        GameSoundBehaviour.Instance.PlayBGM(gameInfo.gameBGM);

        boneAnimation();
    }

    /// <summary>
    /// Before the race, keeps the hero character in its "idle2" loop once the ANI_NONE clip is no
    /// longer playing.
    /// </summary>
    private void OnJamesHero()
    {
		if (UserAccount.SelectedGameCharID == ITEM_ID.JAMES_HERO &&
			State_vaule == Obj_State.OS_NONE &&
			!_boneAnimation.IsPlaying(PlayerAnimation.ANI_NONE) &&
			!_boneAnimation.IsPlaying("idle2"))
		{
			_boneAnimation.Play("idle2");
		}
    }

    void FixedUpdate()
    {
        if (!RunCheck)
        {
            OnJamesHero();
            return;
        }

        // The fixed step is scaled by timeScale, so the 0.8 slow motion in ReviveProc also slows
        // every timer and movement step.
        float smoothDeltaTime = Time.fixedDeltaTime * Time.timeScale;

        CoinUpgradeTimer.Update(smoothDeltaTime);
        StarUpgradeTimer.Update(smoothDeltaTime);
        MagnetTimer.Update(smoothDeltaTime);
        GiantTimer.Update(smoothDeltaTime);
        RunFastTimer.Update(smoothDeltaTime);
        StartDashTimer.Update(smoothDeltaTime);
        LaserTimer.Update(smoothDeltaTime);
        BrownDashTimer.Update(smoothDeltaTime);
        ChangeCoinTimer.Update(smoothDeltaTime);
        RevivalEndTimer.Update(smoothDeltaTime);
        
        // Spin dash gauge drain: each second the charge falls by autofly / skill, so a charge
        // starting at autofly empties in skill seconds. With autofly 5 and skill 4, it drops 1.25
        // per second and the gauge goes from 1 to 0 in 4 seconds.
        if (Brown_DashCheck)
        {
            gaugeTemp += smoothDeltaTime;
            float autofly = GetCharAbilityList(ABILITYTYPE.AT_STARFULL_AUTOFLY);
            float skill = GetCharAbilityList(ABILITYTYPE.AT_SKILLTIMEUP);
            float GaugeChangeTime = skill / autofly;
            Brown_DashCnt -= gaugeTemp / GaugeChangeTime;
            gaugeTemp = 0;
            SetSkillGauge(Brown_DashCnt / autofly, 190, true);
        }

        // The same drain applies to the laser. laserStartCnt equals AT_LASER when the laser fires
        // and reaches 0 after AT_SKILLTIMEUP seconds, the same length TouchDownAction gives
        // LaserTimer.
        if (laserCheack)
        {
            gaugeTemp += smoothDeltaTime;
            float Laser = GetCharAbilityList(ABILITYTYPE.AT_LASER);
            float GaugeChangeTime = GetCharAbilityList(ABILITYTYPE.AT_SKILLTIMEUP) / Laser;
            laserStartCnt -= gaugeTemp / GaugeChangeTime;
            gaugeTemp = 0;
            SetSkillGauge(laserStartCnt / Laser, 190, true);
        }

        // Hero charge: it grows by the unscaled fixed step, unlike the timers, and only in normal
        // play without giant or run fast. The gauge shows the value before this step's increment.
        // Once Jame_Glining passes james_hero, the hero is armed with a 2-second magnet and a
        // jump, and HeroAction fires the blast at the apex.
        if(james_hero > 0)
        {
            if (!Giant && !ItemRunFast && gameInfo.GameState == GameInfo.GS_State.GS_NORMAL)
            {
                switch (State_vaule)
                {
					case Obj_State.OS_DIE:
					case Obj_State.OS_DIE2:
					case Obj_State.OS_DIE3:
						James_Hero = false;
						break;
					default:
						SetSkillGauge(Jame_Glining / james_hero, 190, false);
						Jame_Glining += Time.fixedDeltaTime;
						break;
                }
            }
            if (Jame_Glining > james_hero && !James_Hero)
            {
                OnMagnet(2.0f); 
                James_Hero = true;
                State_vaule = Obj_State.OS_JUMP;
            }
        }

        HeroAction(smoothDeltaTime);
        // Keeps the rigidbody awake every step, since the player is moved through the transform
        // rather than by physics forces.
        GetComponent<Rigidbody>().WakeUp();
        // Order: movement first, then the fall-death check, then pending booster slot updates.
        DropDieCheck();
        RemoveSlot();
    }

    private float rayY = 0;
    /// <summary>
    /// Casts three downward rays (left, centre, right) and returns the highest hit point. With no
    /// hit, the result is the zero vector; callers read that as no ground through their y &gt; 0
    /// checks.
    /// </summary>
    private Vector3 GetGroundHit()
    {
        float rayHeight = collider.bounds.size.y / 2 + 10.0f;
        Vector3 rayTarget = collider.bounds.center;
        float bottomY = rayTarget.y - collider.bounds.extents.y * 0.5f;
        // rayY is raised to the current bottom when that is higher, then reset to it below. Each
        // call therefore starts its rays from the higher of this and the previous bottom, so a
        // fast fall still hits a floor crossed since the last step. bottomY lies a quarter of the
        // collider height below its centre.
        if (bottomY >= rayY)
        {
            rayY = bottomY;
        }
        Vector3 _START1 = new Vector3(0, 0, 0);
        Vector3 _START = new Vector3(0, 0, 0);
        Vector3 _START2 = new Vector3(0, 0, 0);
        // The left ray starts a quarter width plus 20 left of centre, the right ray a quarter
        // width plus 10 right of it, and the third at the centre.
        _START1.x = rayTarget.x - (collider.bounds.size.x / 4 + 20.0f);
        _START1.y = rayY;
        _START1.z = rayTarget.z;

        _START.x = rayTarget.x + (collider.bounds.size.x / 4 + 10.0f);
        _START.y = rayY;
        _START.z = rayTarget.z;

        _START2.x = rayTarget.x;
        _START2.y = rayY;
        _START2.z = rayTarget.z;
        rayY = bottomY;

        Ray _IRAY = new Ray(_START1, Vector3.down);
        Ray _IRAY2 = new Ray(_START, Vector3.down);
        Ray _IRAY3 = new Ray(_START2, Vector3.down);
        RaycastHit[] _IRH = new RaycastHit[3];

        // Results are written straight into the array. A miss leaves its slot at the default, with
        // a null collider that the loop below skips.
        if (Physics.Raycast(_IRAY, out _IRH[0], float.MaxValue, collisionLayer))
        {
        }
        if (Physics.Raycast(_IRAY2, out _IRH[1], float.MaxValue, collisionLayer))
        {
        }
        if (Physics.Raycast(_IRAY3, out _IRH[2], float.MaxValue, collisionLayer))
        {
        }
        
        Vector3 _ReturnPoin;
        _ReturnPoin = new Vector3();
        // The start point has y 0, so hits at or below 0 are not taken; of the rest, the highest
        // wins.
        for (int _RayCnt = 0; _RayCnt < 3; ++_RayCnt)
        {
            if (_IRH[_RayCnt].collider != null)
            {
                if (_ReturnPoin.y < _IRH[_RayCnt].point.y)
                {
                    _ReturnPoin = _IRH[_RayCnt].point;
                }
            }
        }
        // In fever, the ground height is fixed at GROUND_HEIGHT whatever the rays hit.
        if (gameInfo.GameState == GameInfo.GS_State.GS_FEVER)
        {
            _ReturnPoin.y = GROUND_HEIGHT;
        }
        return _ReturnPoin;
    }

    private void initJump()
    {
        // JumpSpeed is indexed by the gamespeed enum, so each game speed has its own jump
        // strength.
        velocity.y = gameInfo.JumpSpeed[(int)gameInfo.gamespeed];
    }

    public void InitSpring()
    {
        // A spring gives 1.5 times the normal jump and restores all air jumps.
        velocity.y = gameInfo.JumpSpeed[(int)gameInfo.gamespeed] * 1.5f;
        JumpCnt = 0;
    }

    /// <summary>
    /// After the delay, spawns a diamond at the position at 1.5 scale if asked, and plays the laser
    /// hit effect there in either case. HeroAction only starts it for slots whose flag is set, so
    /// it passes true.
    /// </summary>
    IEnumerator DiamondCreate(Vector3 position, float time,bool spawnDiamond)
    {
        yield return new WaitForSeconds(time);
        if (spawnDiamond)
        {
            GameObject obj = gameManagerbehaviour.OnGameObject((int)Obj_Type.OT_Diamond,position, Quaternion.identity, Vector3.one);
            obj.transform.position = position;
			obj.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
        }

        GameObject obj1 = gameManagerbehaviour.OnGameEffect((int)Obj_Type.OT_Effect_James_Laser_Dem);
        obj1.transform.position = position;
    }
    
    private float foot_sound = 0.0f;
    private void HeroAction(float time)
    {
        // Caps the step at 0.06 seconds, so one long step moves the player by at most 0.06
        // seconds' worth of velocity.
        if (time > 0.06f)
        {
            time = 0.06f;
        }

		// This first switch moves the player for the current state. The second switch below checks
		// ground contact and changes state, and boneAnimation runs last.
		switch (State_vaule)
        {
			// Landing recovery: the player stays put until the landing clip ends, then returns to
			// running and drops the tread expression.
			case Obj_State.OS_MOVEEND:
				velocity.y = 0.0f;
				JumpCnt = 0;
				if (!_boneAnimation.IsPlaying(AniPlayIndex))
				{
					State_vaule = Obj_State.OS_MOVE;
					if (type2 == Obj_Type2.OT2_HitEnd)
					{
						type2 = Obj_Type2.OT2_NORMAL;
						Trample = false;
					}
				}
				break;
			case Obj_State.OS_MOVE:
				velocity.y = 0.0f;
				JumpCnt = 0;
            break;
			// Flight: each step covers the fraction time of the remaining distance to y 460, so
			// the climb slows near the top. At y 360 with a 0.02 step, the player rises 2 units. X
			// advances by FlyMoveX each step until it passes 200.
			case Obj_State.OS_FLY:
				velocity.y = 0.0f;
				velocity.x = 0.0f;
				Vector3 p = t.position;
				if (p.y > 400f)
				{
					FlyMoveY = 460.0f - t.position.y;
					FlyMoveY *= time;
					velocity.x = FlyMoveX;
					velocity.y = FlyMoveY;
					Vector3 p1 = t.position;
					if (p1.x > 200.0f)
					{
						velocity.x = 0.0f;
					}
					t.position += velocity;
				}
				else
				{
					FlyMoveY = 460.0f - t.position.y;
					FlyMoveY *= time;
					velocity.x = FlyMoveX;
					velocity.y = FlyMoveY;
					Vector3 p2 = t.position;
					if (p2.x > 200.0f)
					{
						velocity.x = 0.0f;
					}
					t.position += velocity;
				}
				break;
			case Obj_State.OS_LAND:
				// Holding the screen while falling divides gravity by the gliding ratio, so a
				// ratio of 2 halves the fall acceleration.
				float glidingRatio = GetCharAbilityList(ABILITYTYPE.AT_SEC_GLIDING);
				if (down && glidingRatio > 0)
				{
					velocity.y -= gameInfo.Gravity[(int)gameInfo.gamespeed] / (glidingRatio == 0f ? 1f : glidingRatio) * time;
					boneAnimation();
				}
				else
				{
					velocity.y -= gameInfo.Gravity[(int)gameInfo.gamespeed] * time;
				}
				t.position += velocity * time;
				break;
			case Obj_State.OS_DIE2:
				break;
			case Obj_State.OS_DIE3:	
				// Post-death slide: moves left at the scroll speed (GameMove for the gamespeed,
				// times 60 per second) and ignores velocity.
				t.position += Vector3.left * Time.smoothDeltaTime * gameInfo.GameMove[(int)gameInfo.gamespeed] * 60.0f;
				velocity.x = 0.0f;
				velocity.y = 0.0f;
				break;
			case Obj_State.OS_SALVAGEDPET:	
				// During a pet rescue, the player hangs at a fixed offset from the pet: 10 to its
				// left and 170 below.
				Vector3 petPos = gameInfo.pet.transform.position;
				t.position = new Vector3(petPos.x - 10.0f, petPos.y - 170.0f, petPos.z);
				break;
			case Obj_State.OS_JAMES_HERO:	
				break;
			// Every state not handled above, including jumps, spring, fever and the first die
			// state, falls under plain gravity.
			default:
				velocity.y -= gameInfo.Gravity[(int)gameInfo.gamespeed] * time;
				t.position += velocity * time;
				break;
        }

        switch (State_vaule)
        {
            case Obj_State.OS_JUMP:
            case Obj_State.OS_JUMP1:
            case Obj_State.OS_Spring:
            case Obj_State.OS_TRAMPLEJUMP:
                // At the apex, where vertical speed turns negative, the jump becomes a fall.
                if (velocity.y < 0)
                {
                    State_vaule = Obj_State.OS_LAND;
                    if (type2 == Obj_Type2.OT2_HitEnd)
                    {
                        type2 = Obj_Type2.OT2_NORMAL;
                    }
                    // An armed hero turns the apex into the blast. OS_JAMES_HERO has no motion in
                    // the first switch, so the player hangs there, and the charge and gauge
                    // restart from zero.
                    if (James_Hero)
                    {
                        Jame_Glining = 0;
                        SetSkillGauge(0f, 190, true);
                        James_Hero = false;
                        State_vaule = Obj_State.OS_JAMES_HERO;
                        boneAnimation();
                        Vector3 vector = t.position;
						gameManagerbehaviour.OnGameEffect((int)Obj_Type.OT_Effect_James_Hero, new Vector3(vector.x + 40f, vector.y + 110f, 1f));
						// Five random picks with repeats set between one and five slots. When two
						// or fewer are set, slots 0 and 1 are forced on, so at least two diamonds
						// appear. For example, picks 3, 3, 4, 4, 3 set slots 3 and 4, and forcing
						// adds 0 and 1, giving four diamonds.
						for (int j = 0; j < 5; j++)
						{
							Diamond[UnityEngine.Random.Range(0, 5)] = true;
						}
						int num = 0;
						for (int j = 0; j < 5; j++)
						{
							if (Diamond[j])
							{
								num++;
							}
						}
						if (num <= 2)
						{
							Diamond[0] = true;
							Diamond[1] = true;
						}
						// Each set slot spawns at its fixed x with a random integer height: 240 to
						// 319 for slot 0, 240 to 519 for the rest. The delay grows by 0.1 second
						// per slot, starting at 0.2.
						for (int j = 0; j < 5; j++)
						{
							if (Diamond[j])
							{
								switch (j)
								{
									case 0:
										StartCoroutine(DiamondCreate(new Vector3(438f, UnityEngine.Random.Range(240, 320), -12f), 0.2f, Diamond[j]));
										break;
									case 1:
										StartCoroutine(DiamondCreate(new Vector3(650f, UnityEngine.Random.Range(240, 520), -12f), 0.3f, Diamond[j]));
										break;
									case 2:
										StartCoroutine(DiamondCreate(new Vector3(875f, UnityEngine.Random.Range(240, 520), -12f), 0.4f, Diamond[j]));
										break;
									case 3:
										StartCoroutine(DiamondCreate(new Vector3(1135f, UnityEngine.Random.Range(240, 520), -12f), 0.5f, Diamond[j]));
										break;
									case 4:
										StartCoroutine(DiamondCreate(new Vector3(1374f, UnityEngine.Random.Range(240, 520), -12f), 0.6f, Diamond[j]));
										break;
								}
							}
							Diamond[j] = false;
						}
                        gameSoundBehaviour.PlaySound(GameDefine.GameSound.game_hero_blast);
                    }
                }
                break;

            case Obj_State.OS_LAND:
                // Caps the fall speed: velocity.y is clamped so it does not go below
                // gameInfo.fallSpeedMax.
                if (velocity.y < gameInfo.fallSpeedMax)
                {
                    velocity.y = gameInfo.fallSpeedMax;
                }

                {
                    groundHit = GetGroundHit();
                    // A positive hit means ground exists, and landing happens once the player is
                    // at or below it. After LastSpurtEnd, landing is skipped and the player keeps
                    // falling.
                    if (groundHit.y > 0.0f)
                    {
                        if (transform.position.y <= groundHit.y && !LastSpurtEnd)
                        {
                            if (type2 == Obj_Type2.OT2_HitEnd)
                            {
                                type2 = Obj_Type2.OT2_NORMAL;
                                Trample = false;
                            }
                            gameManagerbehaviour.OnGameEffect((int)Obj_Type.OT_PLAYJUMP_F);
							State_vaule = Obj_State.OS_MOVEEND;
							if (gameInfo.GameState == GameInfo.GS_State.GS_FEVER)
							{
								bonusTime.GetComponent<BonusTimeUI>().BeginTimer();
							}
							if (Giant)
							{
								GameCameraBehaviour.Instance.shake(1, 0.15F, 0.5f);
							}
							gameManagerbehaviour.OnGameEffect((int)Obj_Type.OT_Effect_MOVE);
							Vector3 landPos = transform.position;
							// Snaps the player 2 units above the hit point and zeroes horizontal
							// drift. This keeps the running check (more than 10 above ground) from
							// treating the player as airborne.
							landPos.y = groundHit.y + 2.0f;
							transform.position = landPos;
							velocity.x = 0.0f;

							// An armed hero bounces straight back up instead of staying landed.
							if (James_Hero && State_vaule != Obj_State.OS_JUMP)
							{
								State_vaule = Obj_State.OS_JUMP;
								gameSoundBehaviour.PlaySound(GameDefine.GameSound.game_hero_laser);
								break;
                            }
                        }
					}
					// Run fast ignores gaps: below 152, the player is put on GROUND_HEIGHT and
					// keeps running. The combo resets, and the run-fast effect is spawned again
					// while in run-fast state.
					if (ItemRunFast)
					{
						if (t.position.y < 152f)
						{
							NPC_Combo = 0;
							State_vaule = Obj_State.OS_MOVEEND;
							tempPostion.x = t.position.x;
							tempPostion.y = GROUND_HEIGHT;
							tempPostion.z = t.position.z;
							t.position = tempPostion;
							if (gameInfo.GameState == GameInfo.GS_State.GS_RunFast)
							{
								Effect_RunFast_Char = gameManagerbehaviour.OnGameEffect((int)Obj_Type.OT_Effect_RunFast_Char);
							}
							JumpCnt = 0;
						}
					}
					// Records a fall below gameInfo.LuckPoint; the running branch clears the flag
					// again.
					if (t.position.y < gameInfo.LuckPoint)
					{
						LuckPointCheck = true;
					}
					// Invincibility also carries the player over gaps the same way, unless an
					// armed hero jumps first.
					if (unbeatable)
					{
						if (transform.position.y < 152f)
						{
							if (James_Hero && State_vaule != Obj_State.OS_JUMP)
							{
								State_vaule = Obj_State.OS_JUMP;
								gameSoundBehaviour.PlaySound(GameDefine.GameSound.game_hero_laser);
								break;
                        	}
							State_vaule = Obj_State.OS_MOVEEND;
							tempPostion.x = transform.position.x;
							tempPostion.y = GROUND_HEIGHT;
							tempPostion.z = transform.position.z;
							transform.position = tempPostion;
						}
					}
				}
				break;

			case Obj_State.OS_MOVE:
			case Obj_State.OS_MOVEEND:
				// While running, leaving the ground means being more than 10 above the hit point.
				// With no hit (y 0), any height above 10 counts. LastSpurtEnd forces a fall.
				groundHit = GetGroundHit();
				if (LastSpurtEnd)
				{
					State_vaule = Obj_State.OS_LAND;
				}
				else if (transform.position.y > groundHit.y + 10.0f)
				{
					if (ItemRunFast && t.position.y < 152f)
					{
						NPC_Combo = 0;
						State_vaule = Obj_State.OS_MOVEEND;
						tempPostion.x = t.position.x;
						tempPostion.y = GROUND_HEIGHT;
						tempPostion.z = t.position.z;
						t.position = tempPostion;
						if (gameInfo.GameState == GameInfo.GS_State.GS_RunFast && Effect_RunFast_Char == null)
						{
							Effect_RunFast_Char = gameManagerbehaviour.OnGameEffect((int)Obj_Type.OT_Effect_RunFast_Char);
						}
						JumpCnt = 0;
					}
					else if (unbeatable && t.position.y < 152f)
					{
						State_vaule = Obj_State.OS_MOVE;
						tempPostion.x = t.position.x;
						tempPostion.y = GROUND_HEIGHT;
						tempPostion.z = t.position.z;
						t.position = tempPostion;
					}
					else
					{
						State_vaule = Obj_State.OS_LAND;
					}
                }

				if (unbeatable)
				{
					if (t.position.y < 152f)
					{
						State_vaule = Obj_State.OS_MOVE;
						tempPostion.x = t.position.x;
						tempPostion.y = GROUND_HEIGHT;
						tempPostion.z = t.position.z;
						t.position = tempPostion;
					}
				}

				// Pulls the player back to x 200: 3 units right per step when behind, an exact
				// snap when ahead. From 194, the player goes to 197 and then 200; from 199, they
				// overshoot to 202 and snap back on the next step.
				if (t.position.x != 200.0f)
				{
					if (t.position.x <= 200.0f)
					{
						t.Translate(Vector3.right * 3);
                    }
                    else
					{
						t.Translate(200.0f - t.position.x, 0, 0);
					}
				}

                if (LuckPointCheck)
                {
                    LuckPointCheck = false;
                }

                // The attack or danger expression lasts while racemanager.PlayerStateAction
                // returns a non-zero value.
                if (type2 == Obj_Type2.OT2_ATTACK || type2 == Obj_Type2.OT2_DANGER)
				{
					int i = racemanager.PlayerStateAction();
					if (i == 0)
					{
						type2 = Obj_Type2.OT2_NORMAL;
						boneAnimation();
					}
				}
				break;
			case Obj_State.OS_FLY:
				velocity.y = 0.0f;
				velocity.x = 0.0f;
				break;
			// After the crash clip ends, if ground lies below, the player is set 1.2 above it and
			// moves to OS_DIE2. Over a gap nothing is hit, so default gravity keeps the player
			// falling toward DropDieCheck.
			case Obj_State.OS_DIE:
				if (!_boneAnimation.isPlaying)
				{
					groundHit = GetGroundHit();
					if (groundHit.y > 0.0f)
					{
						if (transform.position.y <= groundHit.y)
						{
							tempPostion = transform.position;
							tempPostion.y = groundHit.y + 1.2f;

							transform.position = tempPostion;
							tempPostion.x = tempPostion.y = tempPostion.z = 0;
							velocity.x = 0.0f;
							State_vaule = Obj_State.OS_DIE2;

						}
					}
				}
				break;
			// Once the idle clip ends, a pending revival or last spurt starts the OS_DIE3 slide;
			// otherwise the player stays in OS_DIE2.
			case Obj_State.OS_DIE2:
				if (!_boneAnimation.isPlaying)
				{
					if (Revival)
					{
						State_vaule = Obj_State.OS_DIE3;
					}
					if (LastSpurt)
					{
						State_vaule = Obj_State.OS_DIE3;
					}
				}
				break;
		}
        boneAnimation();
    }

	/// <summary>
	/// Half a second after a fall, hands the player to the pet rescue. OS_SALVAGEDPET then pins the
	/// player below the pet.
	/// </summary>
	IEnumerator Salvagedpet()
	{
		yield return new WaitForSeconds(0.5f);
		State_vaule = Obj_State.OS_SALVAGEDPET;
		gameInfo.pet.SalvagedPet();

	}

    /// <summary>
    /// Counts down in scaled frame time. When time runs out, the flight ends in a jump and
    /// LastSpurtEnd is set. Landing is then skipped and obstacles are ignored, so the player falls
    /// until DropDieCheck sees y below -30, where the pet rescue is also skipped.
    /// </summary>
    private IEnumerator LastSpurtEndTime(float time)
    {
		while (true)
		{
			time -= Time.deltaTime;
			if (time < 0f)
			{
				FlyMoveX = 0f;
				State_vaule = Obj_State.OS_JUMP1;
				LastSpurt = false;
				LastSpurtEnd = true;
				gameInfo.GameState = GameInfo.GS_State.GS_NORMAL;
				yield break;
			}
			yield return null;
		}
    }

    /// <summary>
    /// After the given delay, starts the last spurt. The player flies from x 0 at height 460 toward
    /// x 200 with a magnet for LastSpurtMagnetTime seconds, and LastSpurtEndTime ends it after the
    /// same time.
    /// </summary>
    private IEnumerator LastSpurtTime(float time)
    {
        while (true)
        {
            time -= Time.deltaTime;
            if (time < 0f)
            {
                State_vaule = Obj_State.OS_FLY;
                boneAnimation();
                OnMagnet(gameInfo.LastSpurtMagnetTime);
                StartCoroutine(LastSpurtEndTime(gameInfo.LastSpurtMagnetTime));
                charFontEffectPool.StartEffect("txt_lastspurt", -1.0f);
                tempPostion = transform.position;
                tempPostion.y = 460.0f;
                tempPostion.x = 0;
                transform.position = tempPostion;
                FlyMoveY = 0.0f;
                FlyMoveX = 3.0f;
                gameInfo.GameState = GameInfo.GS_State.GS_LastSpurt;
                yield break;
            }
            yield return null;
        }
    }

    /// <summary>
    /// Stops the revival timer and runs its handler at once. RevivalEnd does nothing unless a
    /// revival flight is in progress.
    /// </summary>
    public void RevivalEndStop()
    {
        RevivalEndTimer.Stop();
        RevivalEnd();
    }

    /// <summary>
    /// After the delay, plays the rebirth sound and flies from x 0 at height 360. RevivalEndTimer
    /// calls RevivalEnd 3 seconds later.
    /// </summary>
    private IEnumerator RevivalTime(float time)
    {
        while (true)
        {
            time -= Time.deltaTime;
            if (time < 0f)
            {
                GameSoundBehaviour.Instance.PlayPriorSound(GameDefine.GameSound.game_reborn);
                float daley = 3.0f;
                State_vaule = Obj_State.OS_FLY;
                boneAnimation();

                if (Effect_Dash == null)
                {
                    Effect_Dash = gameManagerbehaviour.OnGameEffect((int)Obj_Type.OT_Effect_DASH);
                }

                RevivalEndTimer.Start(daley);
                tempPostion = transform.position;
                tempPostion.y = 360.0f;
                tempPostion.x = 0;
                transform.position = tempPostion;
                FlyMoveY = 0.0f;
                FlyMoveX = 3.0f;
                yield break;
            }
            yield return null;
        }
    }

    private void RevivalEnd()
    {
        // RevivalStopTime makes this run once per revival, whether reached from the timer or from
        // RevivalEndStop. It consumes the revival, grants short invincibility and queues the
        // booster slot.
        if (RevivalStopTime)
        {
            FlyMoveX = 0;
            gameInfo.GameState = GameInfo.GS_State.GS_NORMAL;
            State_vaule = Obj_State.OS_JUMP1;
            Unbeatable();
            Revival = false;
            RevivalStopTime = false;
            charFontEffectPool.StartEffect("txt_relay", -1.0f);
            ReMoveSlotItemlist.Add(ITEM_ID.BOOSTER_REVIVE);
            if (Effect_Dash != null)
            {
				effect_Dash = Effect_Dash.GetComponent<Effect_Dash>();
				effect_Dash.ActiveFalse();
				Effect_Dash = null;
            }
        }
    }

    /// <summary>
    /// Starts or restarts invincibility with a blinking body. A restart calls CancelInvoke with no
    /// argument, which stops every pending Invoke on this component (including an evasion blink),
    /// then starts a new countdown. The generation counter makes the older countdown quit.
    /// </summary>
    public void Unbeatable()
    {
        if (!unbeatable)
        {
            StartCoroutine(UnbeatableStopTime(gameInfo.UnbeatableStopTime));
            InvokeRepeating("RendererEnable", 0.03f, 0.1f);
            unbeatable = true;
        }
        else
        {
            CancelInvoke();
            StartCoroutine(UnbeatableStopTime(gameInfo.UnbeatableStopTime));
            InvokeRepeating("RendererEnable", 0.03f, 0.1f);
        }
    }

    private int unbeatableGen = 0;
    private IEnumerator UnbeatableStopTime(float time)
    {
        // Only the newest countdown may end invincibility. If one starts at 0 s and another at 1
        // s, each lasting 2 s, invincibility ends at 3 s, because the first countdown sees a newer
        // generation and exits.
        int gen = ++unbeatableGen;
        while (true)
        {
            if (gen != unbeatableGen)
            {
                yield break;
            }
            time -= Time.deltaTime;
            if (time < 0f)
            {
                UnbeatableStopTime();
                yield break;
            }
            yield return null;
        }
    }

    private void UnbeatableStopTime()
    {
        // Turns the renderer back on, so a blink cut off mid-cycle does not leave the player
        // hidden.
        _boneAnimation.renderer.enabled = true;
        CancelInvoke();
        unbeatable = false;
    }

    /// <summary>
    /// Uses the same scheme as Unbeatable for the evasion window after hits, shield breaks, giant
    /// endings and fever endings.
    /// </summary>
    public void Evasion()
    {
        if (!evasion)
        {
            StartCoroutine(EvasionStopTime(gameInfo.EvasionStopTime));
            InvokeRepeating("RendererEnable", 0.03f, 0.1f);
            evasion = true;
        }
        else
        {
            CancelInvoke();
            StartCoroutine(EvasionStopTime(gameInfo.EvasionStopTime));
            InvokeRepeating("RendererEnable", 0.03f, 0.1f);
        }
    }

    private int evasionGen = 0;
    //무적 루틴
    private IEnumerator EvasionStopTime(float time)
    {
        // The newest countdown wins, as in UnbeatableStopTime.
        int gen = ++evasionGen;
        while (true)
        {
            if (gen != evasionGen)
            {
                yield break;
            }
            time -= Time.deltaTime;
            if (time < 0f)
            {
                EvasionStopTime();
                yield break;
            }
            yield return null;
        }
    }

    private void EvasionStopTime()
    {
        // Also cancels every Invoke, so ending evasion stops an invincibility blink as well.
        _boneAnimation.renderer.enabled = true;
        CancelInvoke();
        evasion = false;
    }

    /// <summary>
    /// Called by InvokeRepeating every 0.1 second to toggle visibility.
    /// </summary>
    private void RendererEnable()
    {
        if (_boneAnimation.renderer.enabled == false)
        {
            _boneAnimation.renderer.enabled = true;
        }
        else
        {
            _boneAnimation.renderer.enabled = false;
        }
    }

    public void TouchUpAction()
    {
        // Releasing the screen ends gliding.
        down = false;
    }

    public void TouchDownAction()
    {
        // Taps are ignored before Game_Start (no run effect exists yet) and while the hero is
        // armed. Holding enables gliding, except during fever, fever start and run fast.
        float laser = 0.0f;
        if (runeff == null) { return; }

        if (James_Hero) { return; }

		if (gameInfo.GameState == GameInfo.GS_State.GS_FEVER ||
			gameInfo.GameState == GameInfo.GS_State.GS_FEVERINIT || ItemRunFast)
        {
            down = false;
        }
        else
        {
            down = true;
        }

		switch (State_vaule)
		{
			case Obj_State.OS_MOVEEND:
			case Obj_State.OS_MOVE:
				// Ground jump: the state change sets the upward speed, then one gravity step and
				// one move are applied immediately, so the jump begins in this frame.
				gameInfo.CurCandyScore += GetCharAbilityList(ABILITYTYPE.AT_JUMP_ADDSCORE);
				State_vaule = Obj_State.OS_JUMP;
				velocity.y -= gameInfo.Gravity[(int)gameInfo.gamespeed] * Time.deltaTime;
				transform.position += velocity * Time.deltaTime;
				runeff.ActiveFalse();
				gameManagerbehaviour.OnGameEffect((int)Obj_Type.OT_PLAYJUMP_S);
				GameSoundBehaviour.Instance.PlaySound(GameDefine.GameSound.game_jump);
				gameInfo.IncrementMissionCnt(MissionCountType.Jump);
				// Jumps during run fast or a dash do not charge the laser.
				if (ItemRunFast || StartDash) { break; }
				laser = GetCharAbilityList(ABILITYTYPE.AT_LASER);
				// Each jump adds one to the laser charge. With AT_LASER 5, the gauge rises by 0.2
				// per jump, and the fifth jump fires a laser lasting AT_SKILLTIMEUP seconds with a
				// magnet of the same length.
				if (laser > 0 && laserCheack == false)
				{
					laserStartCnt += 1;
					SetSkillGauge(laserStartCnt / laser, 190, false);
					if (laserStartCnt >= laser)
					{
						laserCheack = true;
						OnMagnet(GetCharAbilityList(ABILITYTYPE.AT_SKILLTIMEUP));
						LaserTimer.Start(GetCharAbilityList(ABILITYTYPE.AT_SKILLTIMEUP));
						StartCoroutine(LaserAttack());
					}
				}
				break;
			case Obj_State.OS_FLY:
				break;
			case Obj_State.OS_JUMP:
			case Obj_State.OS_LAND:
				// An air jump is allowed while JumpCnt is below 1 + AT_JUMPNUMBER, so 0 gives one
				// air jump and 1 gives two. Presses while rising in OS_JUMP1 are ignored; the next
				// one must wait until the state becomes OS_LAND.
				if (JumpCnt >= 1 + GetCharAbilityList(ABILITYTYPE.AT_JUMPNUMBER))
				{
					break;
				}
				gameInfo.CurCandyScore += GetCharAbilityList(ABILITYTYPE.AT_JUMP_ADDSCORE);
				State_vaule = Obj_State.OS_JUMP1;
				gameManagerbehaviour.OnGameEffect((int)Obj_Type.OT_PLAYJUMP_2);
				gameInfo.IncrementMissionCnt(MissionCountType.Jump2);
				JumpCnt++;
				GameSoundBehaviour.Instance.PlaySound(GameDefine.GameSound.game_roll);
				if (ItemRunFast || StartDash) { break; }
				laser = GetCharAbilityList(ABILITYTYPE.AT_LASER);
				if (laser > 0 && laserCheack == false)
				{
					laserStartCnt += 1;
					SetSkillGauge(laserStartCnt / laser, 190, false);
					if (laserStartCnt >= laser)
					{
						laserCheack = true;
						OnMagnet(GetCharAbilityList(ABILITYTYPE.AT_SKILLTIMEUP));
						LaserTimer.Start(GetCharAbilityList(ABILITYTYPE.AT_SKILLTIMEUP));
						StartCoroutine(LaserAttack());
					}
				}
				break;
		}
    }

    /// <summary>
    /// Polls about every 0.016 second until the player is on the ground, then spawns the laser beam
    /// and its looping sound once. Polling stops if the laser ends first.
    /// </summary>
    private IEnumerator LaserAttack()
    {
        while (laserCheack)
        {
			yield return new WaitForSeconds(0.016f);
			switch (State_vaule)
			{
				case Obj_State.OS_MOVE:
				case Obj_State.OS_MOVEEND:
					Effect_Laser = gameManagerbehaviour.OnGameEffect((int)Obj_Type.OT_Effect_Laser);
					gameSoundBehaviour.PlayLoop(GameDefine.GameSound.game_laser);
					yield break;
			}
        }
    }

    public void DropDieCheck()
    {
		switch (State_vaule)
		{
			case Obj_State.OS_DIE:
				Vector3 vector = transform.position;
				// During a crash, the splash plays when the body drops below 30; the stored
				// reference keeps it from repeating.
				if (vector.y < 30f && WaterSplash == null)
				{
					WaterSplash = gameManagerbehaviour.OnGameEffect((int)Obj_Type.OT_Effect_WaterSplash);
					GameSoundBehaviour.Instance.PlaySound(GameDefine.GameSound.game_water);
				}
				break;
			case Obj_State.OS_FEVER:
			case Obj_State.OS_FLY:
				break;
			default:
				// Below -30 outside crash, fever and flight: the fall is ignored after game over
				// or while already dying. Otherwise a remaining pet rescue is used (except after a
				// last spurt); without one, stamina is zeroed and the fall counts as a death with
				// dietype true.
				if (transform.position.y < -30f)
				{
					if (bGameOverTriggerLock)
					{
						break;
					}

					if (gameInfo.IsCurDie(State_vaule))
					{
						break;
					}

					// SalvagedPet stays true while the rescue runs, so later frames below -30
					// neither rescue again nor kill the player.
					if (SalvagedPetCnt > 0 && SalvagedPet == false && !LastSpurtEnd)
					{
						SalvagedPet = true;
						OnLaserEnd();
						StartCoroutine(Salvagedpet());
						SalvagedPetCnt--;
					}
					else if (SalvagedPet == false)
					{
						gameInfo.Stamina = 0;
						OnLaserEnd();
						OnDie(true);
						gameInfo.IncrementMissionCnt(MissionCountType.GameOver);
					}
				}
				break;
		}
    }

    private IEnumerator ReviveProc(bool dietype)
    {
        State_vaule = Obj_State.OS_DIE;
        // Plays the crash in 0.8 slow motion. WaitForSeconds uses scaled time, so the wait lasts
        // about 1.25 real seconds.
        Time.timeScale = 0.8f;
        yield return new WaitForSeconds(1.0f);
        Time.timeScale = 1.0f;

        // Revival takes priority over last spurt. A fall (dietype true) resumes after 0.3 seconds,
        // a hit after 1.3.
        if (Revival)
        {
            RevivalStopTime = true;
            // A revived player restarts with half of total stamina.
            gameInfo.Stamina = gameInfo.TotalStamina / 2.0f;

            if (dietype)
            {
                StartCoroutine(RevivalTime(0.3f));
            }
            else
            {
                StartCoroutine(RevivalTime(1.3f));
            }
            CenterFontEffectBehaviour.Instance.Revive();

        }
        else if (LastSpurt)
        {
            GameSoundBehaviour.Instance.PlayPriorSound(GameDefine.GameSound.game_boost);
            CenterFontEffectBehaviour.Instance.Lastspurt();
            if (dietype)
            {
                StartCoroutine(LastSpurtTime(0.3f));

            }
            else
            {
                StartCoroutine(LastSpurtTime(1.3f));
            }
        }
        // Clearing dead lets OnDie act again on the next death.
        dead = false;
    }

    public bool dead = false;
    private IEnumerator GameOverProc()
    {
        // Locks out further triggers, shows the crash and disables pause. It then waits 1.5
        // seconds, restores normal time scale and waits one frame before switching to game over
        // and notifying the race manager and the UI.
        bGameOverTriggerLock = true;
        State_vaule = Obj_State.OS_DIE;
        boneAnimation();

        UiGamePanelController.Instance.SetPauseEnabled();
        yield return new UnityEngine.WaitForSeconds(1.5f);
        Time.timeScale = 1.0f;
        yield return null;

        gameInfo.GameState = GameInfo.GS_State.GS_GAMEOVER;
        racemanager.PlayerDieAction();
        UiGamePanelController.Instance.SetGameOver();
    }

    public void OnDie(bool dietype)
    {
        // dead and the die-state check make repeat calls do nothing until ReviveProc clears dead.
        // A pending revival or last spurt cancels giant and revives; otherwise the magnet ends,
        // sounds stop and GameOverProc runs.
        if (dead)
        {
            return;
        }

        if (gameInfo.IsCurDie(gameInfo.player.State_vaule))
        {
            return;
        }

        if (Effect_Sweat != null)
        {
            Effect_Sweat.GetComponent<Effect_Sweat>().ActiveFalse();
            Effect_Sweat = null;
        }

        dead = true;
        EvasionStopTime();
        if (Revival || LastSpurt)
        {
            // Giant is undone by hand: SCaleDo1 swaps the big effects back, and setting Giant
            // false with scale 1 makes the SCaleDo loop end.
            GiantTimer.Stop();
            SCaleDo1();
            PlayerScale.x = PlayerScale.y = PlayerScale.z = 1.0f;
            transform.localScale = PlayerScale;
            Giant = false;
            GiantState = 0;
            GiantCurCnt = 0;
            if (LastSpurt)
            {
                GameSoundBehaviour.Instance.StopBGM();
            }
            StartCoroutine(ReviveProc(dietype));
        }
        else 
        {
            GameSoundBehaviour.Instance.StopBGM();
            MagnetTimer.Stop();
            MagnetDo();
            gameSoundBehaviour.StopBGM();
            gameSoundBehaviour.StopLoop();
            gameSoundBehaviour.PlayPriorSound(GameDefine.GameSound.game_gameover);
            StartCoroutine(GameOverProc());

        }
    }

    public bool OnPushDie()
    {
        // Applies obstacle damage and returns true. It returns false while evasion or
        // invincibility holds, or during the half-second push-damage window.
        if (evasion)
        {
            return false;
        }

        if (unbeatable)
        {
            return false;
        }

        if (type2 != Obj_Type2.OT2_PUSHDMG)
        {
            float dmgRatio = GetCharAbilityList(ABILITYTYPE.AT_OBSTACLE_SUBTIME);
            if (dmgRatio != 0)
            {
                gameManagerbehaviour.OnGameEffect((int)Obj_Type.OT_Effect_Hit_Shield);
            }

            // The amount passed to AddTime is COLLISION_HP scaled up by the ability percent. With
            // AT_OBSTACLE_SUBTIME 20 it is COLLISION_HP * 1.2; with 0 it is COLLISION_HP.
            float subHealth = GameData.COLLISION_HP / 100.0f * dmgRatio;
            GameInfo.AddTime(GameData.COLLISION_HP + subHealth);
            if (InGameUiController.Instance != null)
            {
                InGameUiController.Instance.ingameHp.ShowEmergency();
            }

            // OT2_PUSHDMG marks the hit window. PushDie clears it after 0.5 seconds while Evasion
            // blinks the player.
            type2 = Obj_Type2.OT2_PUSHDMG;
            Evasion();
            boneAnimation();
            StartCoroutine(PushDie(0.5f));
            return true;
        }
        return false;
    }

    IEnumerator PushDie(float time)
    {
        yield return new WaitForSeconds(time);
        type2 = Obj_Type2.OT2_NORMAL;
        boneAnimation();
    }

    private void MagnetDo()
    {
        // Magnet expiry: removes the timed magnet visuals. When the run's random item is the
        // magnet, it restores that item's lasting visual at the current size.
        Magnet = false;
        if (Effect_Magnet != null)
        {
            Effect_Magnet.GetComponent<Effect_Magnet>().ActiveFalse();
            Effect_Magnet = null;
        }

        if (Effect_Magnet_Big != null)
        {
            Effect_Magnet_Big.GetComponent<Effect_Magnet_Big>().ActiveFalse();
            Effect_Magnet_Big = null;
        }

        if (gameInfo.randomItem == GameInfo.RandomItem.RI_Magnet)
        {
            if (Giant)
            {
                if (Effect_Magnet_Big_Item == null)
                {
                    Effect_Magnet_Big_Item = gameManagerbehaviour.OnGameEffect((int)Obj_Type.OT_Effect_Magnet_Big_Item);
                }
            }
            else if (Effect_Magnet_Item == null)
            {
                Effect_Magnet_Item = gameManagerbehaviour.OnGameEffect((int)Obj_Type.OT_Effect_Magnet_Item);
            }
        }
    }

    private void CoinupgradeDo()
    {
        Coinupgrade = false;
    }

    private void StarupgradeDo()
    {
        Starupgrade = false;
    }

    private void SCaleDo1()
    {
        // GiantTimer expiry: sets GiantState so SCaleDo starts shrinking, and swaps each big
        // magnet, shield and tornado effect for its normal-size version.
        GiantState = 1;
        gameSoundBehaviour.PlayPriorSound(GameDefine.GameSound.game_giantX);
        if (Effect_Giant != null)
        {
			Effect_Giant.GetComponent<Effect_Giant>().ActiveFalse();
			Effect_Giant = null;
        }

        if (Effect_Magnet_Big != null)
        {
            Effect_Magnet_Big.GetComponent<Effect_Magnet_Big>().ActiveFalse();
            Effect_Magnet_Big = null;

            Effect_Magnet = gameManagerbehaviour.OnGameEffect((int)Obj_Type.OT_Effect_Magnet);
        }

        if (Effect_Magnet_Big_Item != null)
        {
            Effect_Magnet_Big_Item.GetComponent<Effect_Magnet_Big_Item>().ActiveFalse();
            Effect_Magnet_Big_Item = null;

            Effect_Magnet_Item = gameManagerbehaviour.OnGameEffect((int)Obj_Type.OT_Effect_Magnet_Item);
        }

        if (Effect_Shield_Big != null)
        {
            Effect_Shield_Big.GetComponent<Effect_Shield_Big>().ActiveFalse();
            Effect_Shield_Big = null;
            Effect_Shield = gameManagerbehaviour.OnGameEffect((int)Obj_Type.OT_Effect_Shield);
        }

        if (Effect_Tornado_Big != null)
        {
            Effect_Tornado_Big.GetComponent<Effect_Tornado_Big>().ActiveFalse();
            Effect_Tornado_Big = null;
            Effect_Tornado = gameManagerbehaviour.OnGameEffect((int)Obj_Type.OT_Effect_Tornado);
        }
    }

    private IEnumerator SCaleDo()
    {
        // Scales the player every 0.016 seconds while Giant holds. Growth uses 1 + GiantCurCnt/10
        // for counts 0 to 10 and leaves the count at 11, so shrinking starts at 1.9 using 2 -
        // (count - 10)/10: count 15 gives 1.5, and 20 gives 1.0. Past 20, scale resets to 1,
        // evasion starts and the gauges return to normal height.
        while (Giant)
        {
            yield return new WaitForSeconds(0.016f);
            if (GiantState == 0 && GiantCurCnt >= 0 && GiantCurCnt <= 10)
            {
                PlayerScale.x = PlayerScale.y = PlayerScale.z = 1.0f + (GiantCurCnt / 10.0f);
                transform.localScale = PlayerScale;
                GiantCurCnt += 1;
            }

            if (GiantState == 1)
            {
                if (GiantCurCnt >= 10 && GiantCurCnt <= 20)
                {
                    PlayerScale.x = PlayerScale.y = PlayerScale.z = 2 - ((GiantCurCnt - 10) / 10f);
                    transform.localScale = PlayerScale;
                    GiantCurCnt += 1;
                }
                else if (GiantCurCnt > 20)
                {
                    PlayerScale.x = PlayerScale.y = PlayerScale.z = 1.0f;
                    transform.localScale = PlayerScale;
                    Evasion();
                    Giant = false;
                    GiantState = 0;
                    GiantCurCnt = 0;
                    float AutoFly = GetCharAbilityList(ABILITYTYPE.AT_STARFULL_AUTOFLY);
                    if (AutoFly > 0)
                    {
                        SetSkillGauge(Brown_DashCnt / AutoFly, 190, false);
                    }
                    float Laser = GetCharAbilityList(ABILITYTYPE.AT_LASER);
                    if (Laser > 0)
                    {
                        SetSkillGauge(laserStartCnt / Laser, 190, false);
                    }
                }
            }
        }
    }
    public void boneAnimation()
    {
        // Chooses the clip from State and type2. type2 is first overwritten by priority: runaway,
        // then fever, run fast and tread; low stamina overrides those, and an active laser
        // overrides everything.
        if (_boneAnimation == null)
        {
            return;
        }

        //표정중 우선
        if (State_vaule == Obj_State.OS_RUNAWAY)
        {
            type2 = Obj_Type2.OT2_DANGER;
        }
        else if (FeverState)
        {
            type2 = Obj_Type2.OT2_FEVER;
        }
        else if (gameInfo.GameState == GameInfo.GS_State.GS_RunFast)
        {
            type2 = Obj_Type2.OT2_RunFast;
        }
        else if (Trample)
        {
            type2 = Obj_Type2.OT2_HitEnd;
        }

        //애니메이션 우선
        if (gameInfo.Stamina < 20)
        {
            // Below 20 stamina, while running on the ground, the sweat effect appears and the
            // pet's DyingPlusHP is used, once per run.
            type2 = Obj_Type2.OT2_HURRYUP;
            if (Effect_Sweat == null && RunCheck && State_vaule == Obj_State.OS_MOVE)
            {
                Effect_Sweat = gameManagerbehaviour.OnGameEffect((int)Obj_Type.OT_Effect_Sweat);
                if (DyingPlusHPCnt > 0)
                {
                    gameInfo.pet.DyingPlusHP();
                    DyingPlusHPCnt--;
                }
            }
        }
        else
        {
            // Above 20 stamina, the sweat effect is removed.
            if (Effect_Sweat != null)
            {
                Effect_Sweat.GetComponent<Effect_Sweat>().ActiveFalse();
                Effect_Sweat = null;
            }
        }
        
        if (laserCheack)
        {
            type2 = Obj_Type2.OT2_Laser;
        }

        switch (State_vaule)
        {
            case Obj_State.OS_NONE:
                AniState = PlayerAnimation.ANI_NONE;
                break;

            case Obj_State.OS_MOVEEND:
                // A type2 with no case here, such as OT2_HitEnd, leaves AniState unchanged, so the
                // previous clip keeps playing.
                switch (type2)
                {
                    case Obj_Type2.OT2_NORMAL:
                        AniState = PlayerAnimation.ANI_RunNormalEnd;
                        break;
                    case Obj_Type2.OT2_SLOW:
                    case Obj_Type2.OT2_PUSHDMG:
                        AniState = PlayerAnimation.ANI_RunSlowEnd;
                        break;
                    case Obj_Type2.OT2_DANGER:
                        AniState = PlayerAnimation.ANI_RunDangerEnd;
                        break;
                    case Obj_Type2.OT2_SMILE:
                        AniState = PlayerAnimation.ANI_RunSmileEnd;
                        break;
                    case Obj_Type2.OT2_ATTACK:
                        AniState = PlayerAnimation.ANI_RunAttackEnd;
                        break;
                    case Obj_Type2.OT2_ATTACK2:
                        AniState = PlayerAnimation.ANI_RunAttack2End;
                        break;
                    case Obj_Type2.OT2_FEVER:
                        AniState = PlayerAnimation.ANI_RunAttackEnd;
                        break;
                    case Obj_Type2.OT2_RunFast:
                        AniState = PlayerAnimation.ANI_RunFastEnd;
                        break;
                    case Obj_Type2.OT2_HURRYUP:
                        AniState = PlayerAnimation.ANI_RunHurryEnd;
                        break;
                    case Obj_Type2.OT2_Laser:
                        AniState = PlayerAnimation.ANI_RunLaserEnd;
                        break;
                }
                break;

            case Obj_State.OS_MOVE:
                // A spin dash uses the laser run clip while running, jumping and falling.
                if (Brown_DashCheck)
                {
                    AniState = PlayerAnimation.ANI_RunLaser;
                    break;
                }
                switch (type2)
                {
                    case Obj_Type2.OT2_NORMAL:
                        AniState = PlayerAnimation.ANI_RunNormal;
                        break;
                    case Obj_Type2.OT2_SLOW:
                    case Obj_Type2.OT2_PUSHDMG:
                        AniState = PlayerAnimation.ANI_RunSlow;
                        break;
                    case Obj_Type2.OT2_DANGER:
                        AniState = PlayerAnimation.ANI_RunDanger;
                        break;
                    case Obj_Type2.OT2_SMILE:
                        AniState = PlayerAnimation.ANI_RunSmile;
                        break;
                    case Obj_Type2.OT2_ATTACK:
                        AniState = PlayerAnimation.ANI_RunAttack;
                        break;
                    case Obj_Type2.OT2_ATTACK2:
                        AniState = PlayerAnimation.ANI_RunAttack2;
                        break;
                    case Obj_Type2.OT2_FEVER:
                        AniState = PlayerAnimation.ANI_RunAttack;
                        break;
                    case Obj_Type2.OT2_RunFast:
                        AniState = PlayerAnimation.ANI_RunFast;
                        break;
                    case Obj_Type2.OT2_HURRYUP:
                        AniState = PlayerAnimation.ANI_RunHurry;
                        break;
                    case Obj_Type2.OT2_Laser:
                        AniState = PlayerAnimation.ANI_RunLaser;
                        break;
                }
                break;

            case Obj_State.OS_JUMP:
            case Obj_State.OS_TRAMPLEJUMP:
                if (Brown_DashCheck)
                {
                    AniState = PlayerAnimation.ANI_RunLaser;
                    break;
                }
                switch (type2)
                {
                    case Obj_Type2.OT2_NORMAL:
                        AniState = PlayerAnimation.ANI_RunJumpNormal;
                        break;
                    case Obj_Type2.OT2_SLOW:
                    case Obj_Type2.OT2_PUSHDMG:
                        AniState = PlayerAnimation.ANI_RunJumpSlow;
                        break;
                    case Obj_Type2.OT2_DANGER:
                        AniState = PlayerAnimation.ANI_RunJumpDanger;
                        break;
                    case Obj_Type2.OT2_SMILE:
                        AniState = PlayerAnimation.ANI_RunJumpSmile;
                        break;
                    case Obj_Type2.OT2_ATTACK:
                        AniState = PlayerAnimation.ANI_RunJumpAttack;
                        break;
                    case Obj_Type2.OT2_ATTACK2:
                        AniState = PlayerAnimation.ANI_RunJumpAttack2;
                        break;
                    case Obj_Type2.OT2_HitEnd:
                        AniState = PlayerAnimation.ANI_RunJumpHitEnd;
                        break;
                    case Obj_Type2.OT2_FEVER:
                        AniState = PlayerAnimation.ANI_RunJumpAttack;
                        break;
                    case Obj_Type2.OT2_RunFast:
                        AniState = PlayerAnimation.ANI_RunJumpFast;
                        break;
                    case Obj_Type2.OT2_HURRYUP:
                        AniState = PlayerAnimation.ANI_RunJumpHurry;
                        break;
                    case Obj_Type2.OT2_Laser:
                        AniState = PlayerAnimation.ANI_RunJumpLaser;
                        break;
                }
                break;

            case Obj_State.OS_JUMP1:
                AniState = PlayerAnimation.ANI_RunJump1;
                break;

            case Obj_State.OS_FLY:
                AniState = PlayerAnimation.ANI_RunStartDash;
                break;

            case Obj_State.OS_LAND:
                if (Brown_DashCheck)
                {
                    AniState = PlayerAnimation.ANI_RunLaser;
                    break;
                }

                switch (type2)
                {
                    case Obj_Type2.OT2_NORMAL:
                        AniState = PlayerAnimation.ANI_RunLandingNormal;
                        break;
                    case Obj_Type2.OT2_SLOW:
                    case Obj_Type2.OT2_PUSHDMG:
                        AniState = PlayerAnimation.ANI_RunLandingSlow;
                        break;
                    case Obj_Type2.OT2_DANGER:
                        AniState = PlayerAnimation.ANI_RunLandingDanger;
                        break;
                    case Obj_Type2.OT2_SMILE:
                        AniState = PlayerAnimation.ANI_RunLandingSmile;
                        break;
                    case Obj_Type2.OT2_ATTACK:
                        AniState = PlayerAnimation.ANI_RunLandingAttack;
                        break;
                    case Obj_Type2.OT2_ATTACK2:
                        AniState = PlayerAnimation.ANI_RunLandingAttack2;
                        break;
                    case Obj_Type2.OT2_HitEnd:
                        AniState = PlayerAnimation.ANI_RunLandingHitEnd;
                        break;
                    case Obj_Type2.OT2_FEVER:
                        AniState = PlayerAnimation.ANI_RunLandingAttack;
                        break;
                    case Obj_Type2.OT2_RunFast:
                        AniState = PlayerAnimation.ANI_RunLandingFast;
                        break;
                    case Obj_Type2.OT2_HURRYUP:
                        AniState = PlayerAnimation.ANI_RunLandingHurry;
                        break;
                    case Obj_Type2.OT2_Laser:
                        AniState = PlayerAnimation.ANI_RunLandingLaser;
                        break;
                }
                break;

            case Obj_State.OS_DIE:
                AniState = PlayerAnimation.ANI_RunCrash;
                break;
            case Obj_State.OS_DIE2:
                AniState = PlayerAnimation.ANI_RunIdle;
                break;
            case Obj_State.OS_DIE3:
                AniState = PlayerAnimation.ANI_RunIdle;
                break;
            case Obj_State.OS_JAMES_HERO:
                AniState = PlayerAnimation.ANI_RunLaser;
                break;

        }
        // Comparing against AniPlayIndex keeps the same clip from restarting every step.
        if (AniPlayIndex != AniState)
        {
            _boneAnimation.Play(AniState);
            AniPlayIndex = AniState;
        }
    }

    public void StartDashInit(float time)
    {
        // Starts a dash flight: wind and dash effects (reused if present), OS_FLY with a normal
        // face, and StartDashTimer set to the given time. StartDashEnd undoes all of this.
        if (Effect_Wind_01 == null)
        {
            Effect_Wind_01 = gameManagerbehaviour.OnGameEffect((int)Obj_Type.OT_Effect_Wind_01);
        }

        if (Effect_Wind_02 == null)
        {
            Effect_Wind_02 = gameManagerbehaviour.OnGameEffect((int)Obj_Type.OT_Effect_Wind_02);
        }

        if (Effect_Dash == null)
        {
            Effect_Dash = gameManagerbehaviour.OnGameEffect((int)Obj_Type.OT_Effect_DASH);
        }

        State_vaule = Obj_State.OS_FLY;
        type2 = Obj_Type2.OT2_NORMAL;
        boneAnimation();
        StartDashTimer.Start(time);
        FlyMoveY = 460.0f - transform.position.y;
        FlyMoveY *= Time.deltaTime;
    }

    private void StartDashEnd()
    {
        // Removes the dash effects, drops into a jump with invincibility and returns the game to
        // normal state. FeverInit calls it whatever the dash state, so its state change,
        // invincibility and slot queueing happen there too, before fever sets OS_FLY.
        if (Effect_Wind_01 != null)
        {
			effect_Wind_01 = Effect_Wind_01.GetComponent<Effect_Wind_01>();
			effect_Wind_01.ActiveFalse();
			Effect_Wind_01 = null;
        }

        if (Effect_Wind_02 != null)
        {
			effect_Wind_02 = Effect_Wind_02.GetComponent<Effect_Wind_02>();
			effect_Wind_02.ActiveFalse();
			Effect_Wind_02 = null;
        }

        if (Effect_Dash != null)
        {
			effect_Dash = Effect_Dash.GetComponent<Effect_Dash>();
			effect_Dash.ActiveFalse();
			Effect_Dash = null;
        }
        
        State_vaule = Obj_State.OS_JUMP1;
        Unbeatable();
        StartDash = false;
        gameInfo.GameState = GameInfo.GS_State.GS_NORMAL;
        ReMoveSlotItemlist.Add(ITEM_ID.BOOSTER_START_DASH);
    }

    public void FeverInit()
    {
        // Starts the fever flight unless a revival flight is running. It first ends run fast,
        // dash, spin dash, laser and an armed hero. The flight lasts 1.5 seconds via Fever1, and
        // FeverState makes boneAnimation show the fever face.
        if (RevivalStopTime)
        {
            return;
        }

        RunFastTimer.Stop();
        StartDashTimer.Stop();
        LaserTimer.Stop();
        BrownDashTimer.Stop();
        
        ItemRunFastEnd();
        StartDashEnd();
        if (Brown_DashCheck)
        {
            BrownDashTimer.Stop();
            OnBrownDashEnd();
        }
        if (laserCheack)
        {
            LaserTimer.Stop();
            OnLaserEnd();
        }
        if (State_vaule == Obj_State.OS_JAMES_HERO || James_Hero)
        {
            James_Hero = false;
        }

        if (Effect_Wind_01 == null)
        {
            Effect_Wind_01 = gameManagerbehaviour.OnGameEffect((int)Obj_Type.OT_Effect_Wind_01);
        }

        if (Effect_Wind_02 == null)
        {
            Effect_Wind_02 = gameManagerbehaviour.OnGameEffect((int)Obj_Type.OT_Effect_Wind_02);
        }

        if (Effect_Dash == null)
        {
            Effect_Dash = gameManagerbehaviour.OnGameEffect((int)Obj_Type.OT_Effect_DASH);
        }

        State_vaule = Obj_State.OS_FLY;
        boneAnimation();
        StartCoroutine(Fever1(1.5f));
        FlyMoveY = 460.0f - transform.position.y;
        FlyMoveY /= 34f;
        FeverState = true;
        down = false;
        gameInfo.IncrementMissionCnt(MissionCountType.BonusTime);
    }

    public void FeverStateChangeAni()
    {
        // Ends the fever face. Setting AniPlayIndex first makes boneAnimation replay the clip
        // unless its choice equals ANI_RunStartDash2.
        FeverState = false;
        type2 = Obj_Type2.OT2_NORMAL;
		AniPlayIndex = PlayerAnimation.ANI_RunStartDash2;
		boneAnimation();
    }

    private IEnumerator Fever1(float time)
    {
        // After the flight time, counted in scaled frame time, removes the dash effect and drops
        // into a jump.
        while (true)
        {
            time -= Time.deltaTime;
            if (time < 0f)
            {
                if (Effect_Dash != null)
                {
                    effect_Dash = Effect_Dash.GetComponent<Effect_Dash>();
                    effect_Dash.ActiveFalse();
                    Effect_Dash = null;
                }
                State_vaule = Obj_State.OS_JUMP1;
                yield break;
            }
            yield return null;
        }
    }

    /// <summary>
    /// Static, so shared by all Player instances and not reset by ReStart. NPC_double counts
    /// chained treads for Double. NPC_Combo counts treads toward the combo bonus and is reset when
    /// run fast snaps the player to the floor.
    /// </summary>
    private static int NPC_double = 0;
    private static int NPC_Combo = 0;

    IEnumerator Double()
    {
        // 0.1 second after a chained tread, awards GameData.DOUBLE once if any chain was counted,
        // then clears the count. Overlapping coroutines therefore pay one bonus.
        yield return new WaitForSeconds(0.1f);
        if (NPC_double >= 1)
        {
            gameInfo.CurCandyScore += GameData.DOUBLE;
        }
        NPC_double = 0;
    }

    IEnumerator JewelSoundPaly()
    {
        yield return new WaitForSeconds(0.1f);
        JewelSoundPalyCheck = false;
    }

    private void JewelSoundPaly(Jewel jewel)
    {
        // Plays at most one coin sound per 0.1 second. Upgraded coins share one sound; plain
        // bronze, silver and gold each have their own.
        if (JewelSoundPalyCheck)
        {
            return;
        }
        StartCoroutine(JewelSoundPaly());
        JewelSoundPalyCheck = true;
        if (jewel.Upgrade)
        {
            switch ((BaseObject.Obj_Type)jewel.GetType())
            {
                case BaseObject.Obj_Type.OT_GoldCoin:
                case BaseObject.Obj_Type.OT_SilverCoin:
                case BaseObject.Obj_Type.OT_BronzeCoin:
                    GameSoundBehaviour.Instance.PlaySound(GameDefine.GameSound.game_coinD);
                    break;
            }
        }
        else
        {
            switch ((BaseObject.Obj_Type)jewel.GetType())
            {
                case BaseObject.Obj_Type.OT_BronzeCoin:
                    GameSoundBehaviour.Instance.PlaySound(GameDefine.GameSound.game_coinA);
                    break;
                case BaseObject.Obj_Type.OT_SilverCoin:
                    GameSoundBehaviour.Instance.PlaySound(GameDefine.GameSound.game_coinB);
                    break;
                case BaseObject.Obj_Type.OT_GoldCoin:
                    GameSoundBehaviour.Instance.PlaySound(GameDefine.GameSound.game_coinC);
                    break;
            }
        }
    }

    private void JewelSoundPaly(Candy candy)
    {
        // Candy pickups only take the sound throttle; no sound is played here.
        if (JewelSoundPalyCheck)
        {
            return;
        }
        StartCoroutine(JewelSoundPaly());
        JewelSoundPalyCheck = true;
    }

    public void OnCoinUpgrade(float time)
    {
        // Ignored after game over, while dying, or for a non-positive time, so a tread with
        // AT_TREAD_COINUP_SEC of 0 grants nothing.
        if (bGameOverTriggerLock || gameInfo.IsCurDie(State_vaule))
        {
            return;
        }

        if (time <= 0)
        {
            return;
        }

        CoinUpgradeTimer.Start(time);
        Coinupgrade = true;
        charFontEffectPool.StartEffect("txt_coinupgrade", -1.0f);
    }

    private void OnCoinUpgrade(GameObject obj)
    {
        // Pickup duration is 3 seconds plus AT_ITEMDURATION_SEC.
        OnCoinUpgrade(3.0f + GetCharAbilityList(ABILITYTYPE.AT_ITEMDURATION_SEC));
        obj.GetComponent<CoinUpgrade>().ActiveFalse();
        gameManagerbehaviour.OnGameEffect((int)Obj_Type.OT_Effect_Item_Get);
        gameSoundBehaviour.PlaySound(GameDefine.GameSound.game_upgrade1);
        gameInfo.IncrementMissionCnt(MissionCountType.CoinUpgrade);
    }

    public void OnStarUpgrade(float time)
    {
        if (bGameOverTriggerLock || gameInfo.IsCurDie(State_vaule))
        {
            return;
        }

        if (time <= 0)
        {
            return;
        }

        StarUpgradeTimer.Start(time);
        Starupgrade = true;
        gameSoundBehaviour.PlaySound(GameDefine.GameSound.game_upgrade);
        charFontEffectPool.StartEffect("txt_candyupgrade", -1.0f);
    }

    public void OnStarUpgrade(GameObject obj)
    {
        float PetPlusTime = gameInfo.pet.GetCharAbilityList(ABILITYTYPE.AT_STARPOWERUP_SEC);
        // Star duration sums a base of 3, the item duration, and the character's and pet's star
        // bonuses: 3 + 1 + 2 + 0.5 gives 6.5 seconds.
        OnStarUpgrade (3.0f + GetCharAbilityList(ABILITYTYPE.AT_ITEMDURATION_SEC) + GetCharAbilityList(ABILITYTYPE.AT_STARPOWERUP_SEC) + PetPlusTime);
        obj.GetComponent<StarUpgrade>().ActiveFalse();
        gameManagerbehaviour.OnGameEffect((int)Obj_Type.OT_Effect_Item_Get);
        gameInfo.IncrementMissionCnt(MissionCountType.StarUpgrade);
    }
    
	public void OnMagnetBoost()
	{
		// Shows the lasting magnet visual of the magnet random item at the current size and sets
		// MagnetBoost.
		if (gameInfo == null) { return; }

		if (Giant)
		{
			if (Effect_Magnet_Big_Item == null)
			{
				Effect_Magnet_Big_Item = gameManagerbehaviour.OnGameEffect((int)Obj_Type.OT_Effect_Magnet_Big_Item);
			}
		}
		else if (Effect_Magnet_Item == null)
		{
			Effect_Magnet_Item = gameManagerbehaviour.OnGameEffect((int)Obj_Type.OT_Effect_Magnet_Item);
		}

		MagnetBoost = true;
	}

	public override void OnMagnet(float time)
    {
        if (gameInfo == null) { return; }

        if (bGameOverTriggerLock || gameInfo.IsCurDie(State_vaule))
        {
            return;
        }

        // While the timed magnet runs, hides the random-item magnet visual; MagnetDo restores it
        // afterwards.
        if (gameInfo.randomItem == GameInfo.RandomItem.RI_Magnet)
        {
            if (Effect_Magnet_Big_Item != null)
            {
                Effect_Magnet_Big_Item.GetComponent<BaseEffect>().ActiveFalse();
                Effect_Magnet_Big_Item = null;
            }

            if (Effect_Magnet_Item != null)
            {
                Effect_Magnet_Item.GetComponent<BaseEffect>().ActiveFalse();
                Effect_Magnet_Item = null;
            }
        }

        if (Giant)
        {
            if (Effect_Magnet_Big == null)
            {
                Effect_Magnet_Big = gameManagerbehaviour.OnGameEffect((int)Obj_Type.OT_Effect_Magnet_Big);
            }
        }
        else
        {
            if (Effect_Magnet == null)
            {
                Effect_Magnet = gameManagerbehaviour.OnGameEffect((int)Obj_Type.OT_Effect_Magnet);
            }
        }

        float PetPlusTime = gameInfo.pet.GetCharAbilityList(ABILITYTYPE.AT_MAGNETDURATION_SEC);
        // Duration adds item, magnet and pet bonuses to the given time: OnMagnet(2) with bonuses
        // of 1, 1 and 0.5 lasts 4.5 seconds.
        MagnetTimer.Start(time + GetCharAbilityList(ABILITYTYPE.AT_ITEMDURATION_SEC) + GetCharAbilityList(ABILITYTYPE.AT_MAGNETDURATION_SEC) + PetPlusTime);
        Magnet = true;
    }

    private void OnMagnet(GameObject obj)
    {
        // Magnet pickup: same magnet with a base of 3 seconds, plus sound, object count and text.
        if (bGameOverTriggerLock || gameInfo.IsCurDie(State_vaule))
        {
            return;
        }

        obj.GetComponent<Magnet>().ActiveFalse();
        gameManagerbehaviour.OnGameEffect((int)Obj_Type.OT_Effect_Item_Get);

        if (Giant)
        {
            if (Effect_Magnet_Big == null)
            {
                Effect_Magnet_Big = gameManagerbehaviour.OnGameEffect((int)Obj_Type.OT_Effect_Magnet_Big);
            }
        }
        else
        {
            if (Effect_Magnet == null)
            {
                Effect_Magnet = gameManagerbehaviour.OnGameEffect((int)Obj_Type.OT_Effect_Magnet);
            }
        }
        float PetPlusTime = gameInfo.pet.GetCharAbilityList(ABILITYTYPE.AT_MAGNETDURATION_SEC);
        MagnetTimer.Start(3.0f + GetCharAbilityList(ABILITYTYPE.AT_ITEMDURATION_SEC) + GetCharAbilityList(ABILITYTYPE.AT_MAGNETDURATION_SEC) + PetPlusTime);
        Magnet = true;

        gameSoundBehaviour.PlayPriorSound(GameDefine.GameSound.game_magnet_b);
        gameInfo.IncrementObjCnt(BaseObject.Obj_Type.OT_Magnet);
        charFontEffectPool.StartEffect("txt_magnet", -1.0f);
    }

    public void OnChangeCoin()
    {
        // Coin change flag for 3 seconds; ChangeCoinTimer clears it.
        ChangeCoinTimer.Start(3.0f);
        ChangCoin = true;
    }

    public void ChangeCoinEnd()
    {
        ChangCoin = false;
    }

    public void OnGiant()
    {
        // Giant is set before SCaleDo starts so its loop runs. Magnet, shield and tornado effects
        // are then swapped for their big versions.
        Giant = true;
        PlayerScale = transform.localScale;
        StartCoroutine(SCaleDo());
        if (Effect_Magnet != null)
        {
            Effect_Magnet.GetComponent<Effect_Magnet>().ActiveFalse();
            Effect_Magnet = null;
            Effect_Magnet_Big = gameManagerbehaviour.OnGameEffect((int)Obj_Type.OT_Effect_Magnet_Big);
        }
        else if (gameInfo.randomItem == GameInfo.RandomItem.RI_Magnet && Effect_Magnet_Item != null)
        {

            Effect_Magnet_Item.GetComponent<Effect_Magnet_Item>().ActiveFalse();
            Effect_Magnet_Item = null;
            Effect_Magnet_Big_Item = gameManagerbehaviour.OnGameEffect((int)Obj_Type.OT_Effect_Magnet_Big_Item);
        }

        if (Effect_Shield != null)
        {
            Effect_Shield.GetComponent<Effect_Shield>().ActiveFalse();
            Effect_Shield = null;
            Effect_Shield_Big = gameManagerbehaviour.OnGameEffect((int)Obj_Type.OT_Effect_Shield_Big);

        }

        if (Effect_Tornado != null)
        {
            Effect_Tornado.GetComponent<Effect_Tornado>().ActiveFalse();
            Effect_Tornado = null;
            Effect_Tornado_Big = gameManagerbehaviour.OnGameEffect((int)Obj_Type.OT_Effect_Tornado_Big);
        }

        // The gauges are redrawn because SetSkillGauge doubles their height while giant (190
        // becomes 380). Duration is 4 seconds plus item, giant and pet giant bonuses.
        float autofly = GetCharAbilityList(ABILITYTYPE.AT_STARFULL_AUTOFLY);
        if (autofly > 0)
        {
            SetSkillGauge(Brown_DashCnt / autofly, 190, false);
        }
        float Laser = GetCharAbilityList(ABILITYTYPE.AT_LASER);
        if (Laser > 0)
        {
            SetSkillGauge(laserStartCnt / Laser, 190, false);
        }
        if (Jame_Glining > 0)
        {
            float JamsHero = GetCharAbilityList(ABILITYTYPE.AT_JAMES_HERO);
            SetSkillGauge(Jame_Glining / JamsHero, 190, false);
        }
        GiantTimer.Start(4.0f + GetCharAbilityList(ABILITYTYPE.AT_ITEMDURATION_SEC) + GetCharAbilityList(ABILITYTYPE.AT_GIANTDURATION_SEC) + gameInfo.pet.GetCharAbilityList(ABILITYTYPE.AT_GIANTDURATION_SEC));
        GiantCurCnt = 0;
        gameSoundBehaviour.PlayPriorSound(GameDefine.GameSound.game_giant);
        if (charFontEffectPool != null)
        {
            charFontEffectPool.StartEffect("txt_giant", -1.0f);
        }
    }

    public void OnGiant(GameObject obj)
    {
        // Giant pickup is refused after game over, while dying, during the hero blast or during a
        // pet rescue; the item stays in place then.
        if (bGameOverTriggerLock || gameInfo.IsCurDie(State_vaule))
        {
            return;
        }

        if ((James_Hero || State_vaule == Obj_State.OS_JAMES_HERO))
        {
            return;
        }

        if (SalvagedPet)
        {
            return;
        }

        obj.GetComponent<Giant>().ActiveFalse();
        gameManagerbehaviour.OnGameEffect((int)Obj_Type.OT_Effect_Item_Get);
        OnGiant();
    }

    public void OnFeverEnd()
    {
        // Ends fever: wind off, evasion blink, normal face and bonus timer UI hidden.
        DisableWind();
        Evasion();
        type2 = Obj_Type2.OT2_NORMAL;
		boneAnimation();
        bonusTime.GetComponent<BonusTimeUI>().SetVisible(false);
    }

    public void DisableWind()
    {
        // Deactivates the wind effects; unlike StartDashEnd, it keeps the references.
        if (Effect_Wind_01 != null)
        {
			effect_Wind_01 = Effect_Wind_01.GetComponent<Effect_Wind_01>();
			effect_Wind_01.ActiveFalse();
        }

        if (Effect_Wind_02 != null)
        {
			effect_Wind_02 = Effect_Wind_02.GetComponent<Effect_Wind_02>();
			effect_Wind_02.ActiveFalse();
        }
    }

    public void ThrowBall()
    {
        // Plays the throw clip, spawns the ball controller at (244, 238) and counts the mini-game.
        // RunNormal switches to the fever run clip 0.7 seconds later if the throw clip has ended.
        _boneAnimation.CrossFade("move_06", 0.05f);
        Ball = gameManagerbehaviour.OnGameObject((int)Obj_Type.OT_BallCtrl, new Vector3(244, 238, t.position.z), Quaternion.identity, Vector3.one);
        gameInfo.MiniGameCnt++;
        StartCoroutine(RunNormal());
    }

    private IEnumerator RunNormal()
    {
        yield return new WaitForSeconds(0.7f);
        if (!_boneAnimation.IsPlaying("move_06"))
        {
            if (gameInfo.player.FeverState == true)
            {
                _boneAnimation.CrossFade("move_04", 0.1f);
            }
        }
    }

    private void ItemRunFastEnd()
    {
		// Ends run fast: removes the effect, restores the run music, grants invincibility and
		// returns to normal state and face.
		if (Effect_RunFast_Char != null)
		{
			effect_RunFast_Char = Effect_RunFast_Char.GetComponent<Effect_RunFast_Charactor>();
			effect_RunFast_Char.ActiveFalse();
			Effect_RunFast_Char = null;
		}
		
		GameSoundBehaviour.Instance.PlayBGM(gameInfo.gameBGM);
        Unbeatable();
        ItemRunFast = false;
        gameInfo.GameState = GameInfo.GS_State.GS_NORMAL;
        type2 = Obj_Type2.OT2_NORMAL;
        boneAnimation();
    }

    private void ItemRunfast()
    {
        ItemRunFastEnd();
    }

    public void OnItemRunFast()
    {
        // Refused after game over, while dying, in last spurt, during the hero blast or during a
        // dash. A running spin dash or laser is ended first. Duration is 3 seconds plus item,
        // run-fast and pet bonuses.
        if (bGameOverTriggerLock || gameInfo.IsCurDie(State_vaule))
        {
            return;
        }
        if (gameInfo.GameState == GameInfo.GS_State.GS_LastSpurt)
        {
            return;
        }
        if ((James_Hero || State_vaule == Obj_State.OS_JAMES_HERO))
        {
            return;
        }
        if (StartDash)
        {
            return;
        }

        if (Brown_DashCheck)
        {
            BrownDashTimer.Stop();
            OnBrownDashEnd();
        }

        if (laserCheack)
        {
            LaserTimer.Stop();
            OnLaserEnd();

        }
        if (Effect_RunFast_Char == null)
        {
            Effect_RunFast_Char = gameManagerbehaviour.OnGameEffect((int)Obj_Type.OT_Effect_RunFast_Char);
        }

        gameInfo.GameState = GameInfo.GS_State.GS_RunFast;
        float PetPlusTime = gameInfo.pet.GetCharAbilityList(ABILITYTYPE.AT_RUNFAST_SEC);
        RunFastTimer.Start(3.0f + GetCharAbilityList(ABILITYTYPE.AT_ITEMDURATION_SEC) + GetCharAbilityList(ABILITYTYPE.AT_RUNFAST_SEC) + PetPlusTime);
        ItemRunFast = true;
        gameSoundBehaviour.PlaySound(GameDefine.GameSound.game_runfast);
        racemanager.RunFastAction();
        boneAnimation();
        gameInfo.IncrementMissionCnt(MissionCountType.RunFast);
        charFontEffectPool.StartEffect("txt_rush", -1.0f);
    }

    public void OnDashItem()
    {
        // Ends spin dash, laser, any revival flight and any pet rescue, then flies for 3 seconds
        // plus the pet's AT_DASHITEM_SEC with a magnet. StartDashTimer.Start gets the same time
        // both in StartDashInit and again here.
        if (StartDash)
        {
            return;
        }
        if ((James_Hero || State_vaule == Obj_State.OS_JAMES_HERO))
        {
            return;
        }

        if (Brown_DashCheck)
        {
            BrownDashTimer.Stop();
            OnBrownDashEnd();
        }
        if (laserCheack)
        {
            LaserTimer.Stop();
            OnLaserEnd();
        }
        RevivalEndStop();
        gameInfo.pet.StopSallyRevive();
        SalvagedPet = false;
        gameInfo.GameState = GameInfo.GS_State.GS_StartDashItem;

        float petPlusTime = gameInfo.pet.GetCharAbilityList(ABILITYTYPE.AT_DASHITEM_SEC);

        OnMagnet(3.0f + petPlusTime);
        StartDash = true;
        StartDashInit(3.0f + petPlusTime);
        StartDashTimer.Start(3.0f + petPlusTime);
        racemanager.RunFastAction();
        charFontEffectPool.StartEffect("txt_dash", -1.0f);
        gameSoundBehaviour.PlayPriorSound(GameDefine.GameSound.game_boost);
    }

    public void OnDashItem(GameObject Obj)
    {
        Obj.GetComponent<DashItem>().ActiveFalse();
        OnDashItem();
        gameInfo.IncrementObjCnt(BaseObject.Obj_Type.OT_DashItem);
    }

    public void OnBonusItem()
    {
        gameManagerbehaviour.FeverInit();
    }

    public void OnBonusItem(GameObject Obj)
    {
        // The item is consumed even during last spurt, but fever does not start then.
        Obj.GetComponent<BonusItem>().ActiveFalse();
		if (gameInfo.GameState == GameInfo.GS_State.GS_LastSpurt) { return; }
        OnBonusItem();

        gameSoundBehaviour.PlayPriorSound(GameDefine.GameSound.game_fever);
        gameSoundBehaviour.PlayBGM(GameDefine.GameSound.music_fever);
    }

    public void OnItemRunFast(GameObject Obj)
    {
        // Apart from a pet rescue, the item is consumed and LaserTimer stopped even when
        // OnItemRunFast then refuses.
        if (SalvagedPet)
        {
            return;
        }


        LaserTimer.Stop();
        if (laserCheack)
        {
            OnLaserEnd();
        }
        Obj.GetComponent<RunFast>().ActiveFalse();
        OnItemRunFast();
    }

    private void OnObstacle(GameObject obj)
    {
        // Ignored in last spurt or its end, after game over, while dying or flying, in a pet
        // rescue or during the hero blast. Otherwise the first matching case wins: spin dash
        // smashes for points, then a dodge roll; run fast, dash and giant break through. Failing
        // those, evasion or invincibility ignores the obstacle, a shield absorbs it, and only then
        // does damage apply.
        if (gameInfo.GameState == GameInfo.GS_State.GS_LastSpurt)
        {
            return;
        }
        if (LastSpurtEnd)
        {
            return;
        }
        if (bGameOverTriggerLock || gameInfo.IsCurDie(State_vaule))
        {
            return;
        }

        if (State_vaule == Obj_State.OS_FLY)
        {
            return;
        }
            
        if (SalvagedPet)
        {
            return;
        }

        if (James_Hero || State_vaule == Obj_State.OS_JAMES_HERO)
        {
            return;
        }
        obstacle _obstacle = obj.GetComponent<obstacle>();
        if (Brown_DashCheck)
        {
            gameInfo.CurCandyScore += GameData.SMASH;
            gameInfo.CharBonusScore += GameData.SMASH;
            if (charFontEffectPool != null)
            {
                charFontEffectPool.StartEffect("txt_smash", GameData.SMASH);
            }
            gameManagerbehaviour.OnGameEffect((int)Obj_Type.OT_Effect_hit_Big);
            _obstacle.SetPlayergiant(true);
        }
        else if (UnityEngine.Random.Range(0, 100) < GetCharAbilityList(ABILITYTYPE.AT_OBSTACLE_EVASION))
        {
            gameManagerbehaviour.OnGameEffect((int)Obj_Type.OT_Effect_hit_Big);
            _obstacle.SetPlayergiant(true);
        }
        else if (ItemRunFast)
        {
            _obstacle.SetPlayergiant(true);
            gameManagerbehaviour.OnGameEffect((int)Obj_Type.OT_Effect_hit_Big);
        }
        else if (StartDash)
        {
            _obstacle.SetPlayergiant(true);
        }
        else if (gameInfo.player.Giant)
        {
            _obstacle.SetPlayergiant(true);
            gameManagerbehaviour.OnGameEffect((int)Obj_Type.OT_Effect_hit_Big);
        }
        else
        {
            if (evasion)
            {
                return;
            }
            if (unbeatable)
            {
                return;
            }
            // A shield absorbs one hit, then grants evasion.
            if (Shield)
            {
                OnShieldEnd();
                Evasion();
                charFontEffectPool.StartEffect("txt_shield", -1.0f);
                gameManagerbehaviour.OnGameEffect((int)Obj_Type.OT_Effect_hit_02);
                gameSoundBehaviour.PlaySound(GameDefine.GameSound.game_shield_end);
                return;
            }
            else if (OnPushDie())
            {
                gameSoundBehaviour.PlaySound(GameDefine.GameSound.game_hit);
                gameManagerbehaviour.OnGameEffect((int)Obj_Type.OT_Effect_hit_02);
                _obstacle.SetPlayergiant(false);
                if (racemanager != null)
                {
                    racemanager.PlayerObstacleAction();
                }
            }
        }
    }

    private void OnChaseMode_ON(GameObject obj)
    {
    }

    public void OnShield()
    {
        // Raises a shield whose effect matches the current size; ignored while
        // gameManagerbehaviour is not set.
        if (gameManagerbehaviour == null)
        {
            return;
        }
        if (Giant)
        {
            if (Effect_Shield_Big == null)
            {
                Effect_Shield_Big = gameManagerbehaviour.OnGameEffect((int)Obj_Type.OT_Effect_Shield_Big);
                effect_Shield_Big = Effect_Shield_Big.GetComponent<Effect_Shield_Big>();
            }
        }
        else
        {
            if (Effect_Shield == null)
            {
                Effect_Shield = gameManagerbehaviour.OnGameEffect((int)Obj_Type.OT_Effect_Shield);
                effect_Shield = Effect_Shield.GetComponent<Effect_Shield>();
            }
        }
        Shield = true;
    }

    public void OnShieldEnd()
    {
        // Removes the shield effects and resets the AT_SEC_SHIELD entry of RepeatTimeList to its
        // full ability value.
        if (Effect_Shield != null)
        {
            Effect_Shield.GetComponent<Effect_Shield>().ActiveFalse();
            Effect_Shield = null;
        }

        if (Effect_Shield_Big != null)
        {
            Effect_Shield_Big.GetComponent<Effect_Shield_Big>().ActiveFalse();
            Effect_Shield_Big = null;
        }
        Shield = false;
        gameSoundBehaviour.PlaySound(GameDefine.GameSound.game_shield_end);
        RepeatTimeList[(int)ABILITYTYPE.AT_SEC_SHIELD] = CharAbilityList[(int)ABILITYTYPE.AT_SEC_SHIELD];
    }

    public void OnTutorialRunner(Collider coll, GameObject obj)
    {
        // A tread on a tutorial runner bounces the player, restores air jumps and adds TRAMPLE_HP
        // to stamina, capped at the total: 95 + 10 with a total of 100 gives 100.
        if (IsTread(coll))
        {
            obj.GetComponent<TutorialAI>().OnDieAction();
            State_vaule = Obj_State.OS_TRAMPLEJUMP;
            JumpCnt = 0;
            GameInfo.GetInstance().Stamina += GameData.TRAMPLE_HP;
            if (GameInfo.GetInstance().Stamina > GameInfo.GetInstance().TotalStamina)
            {
                GameInfo.GetInstance().Stamina = GameInfo.GetInstance().TotalStamina;
            }
        }
    }

    public void OnLaserEnd()
    {
        // Clears the laser charge and gauge, stops the beam and its loop sound if a beam was
        // spawned, and resets the face.
        laserCheack = false;
        SetSkillGauge(0, 190,false);
        laserStartCnt = 0;
        if (Effect_Laser != null)
        {
            gameSoundBehaviour.StopLoop();
            Effect_Laser.GetComponent<Effect_Laser>().ActiveFalse();
        }

        type2 = Obj_Type2.OT2_NORMAL;
	}

    protected void OnTriggerEnter(Collider coll)
    {
        // Routes each trigger by tag; everything is ignored after game over or while dying.
        if (bGameOverTriggerLock || gameInfo.IsCurDie(State_vaule))
        {
            return;
        }

        if (bGameOverTriggerLock)
        {
            return;
        }
        if (coll.gameObject.CompareTag("CoinUpgrade"))
        {
            OnCoinUpgrade(coll.gameObject);
        }
        else if (coll.gameObject.CompareTag("StarUpgrade"))
        {
            OnStarUpgrade(coll.gameObject);
        }
        else if (coll.gameObject.CompareTag("Magnet"))
        {
            OnMagnet(coll.gameObject);
        }
        else if (coll.gameObject.CompareTag("Giant"))
        {
            OnGiant(coll.gameObject);
        }
        else if (coll.gameObject.CompareTag("Obstacle"))
        {
            OnObstacle(coll.gameObject);
        }
        else if (coll.gameObject.CompareTag("RunFast"))
        {
            OnItemRunFast(coll.gameObject);
        }
        else if (coll.gameObject.CompareTag("DashItem"))
        {
            OnDashItem(coll.gameObject);
        }
        else if (coll.gameObject.CompareTag("BonusItem"))
        {
            OnBonusItem(coll.gameObject);
        }
        else if (coll.gameObject.CompareTag("TutorialRunner"))
        {
            OnTutorialRunner(coll, coll.gameObject);
        }
        else if (coll.gameObject.CompareTag("Runner"))
        {
			// Runners are ignored during fever, at fever start and during a pet rescue.
			if (gameInfo.GameState == GameInfo.GS_State.GS_FEVERINIT)
			{
				return;
			}
            if (gameInfo.GameState == GameInfo.GS_State.GS_FEVER)
            {
                return;
            }
            if (gameInfo.player.SalvagedPet)
            {
                return;
            }

            AI_Runner tar = coll.gameObject.GetComponent<AI_Runner>();

            // A spin dash knocks the runner out for a time bonus and hit points, with no tread
            // check.
            if (Brown_DashCheck)
            {
                Messenger<float>.Broadcast("OnTimeBonus", GameData.TRAMPLE_HP);
                gameInfo.CurCandyScore += GameData.HIT;
                gameInfo.HitBonusScore += GameData.HIT;
                if (charFontEffectPool != null)
                {
                    charFontEffectPool.StartEffect("txt_hit", GameData.HIT);
                }
                tar.OnDieAction();
                GameSoundBehaviour.Instance.PlaySound(GameDefine.GameSound.game_crash_spindash);
                return;
            }

            if (IsTread(coll))
            {
                // OnDieAction's result decides whether the tread counts.
                if (tar.OnDieAction())
                {
                    gameInfo.IncrementMissionCnt(MissionCountType.Trample);
                    Trample = true;
                    OnCoinUpgrade(GetCharAbilityList(ABILITYTYPE.AT_TREAD_COINUP_SEC));

					hpUpCup.SetActive(true);
					GameInfo.GetInstance().Stamina += GameData.TRAMPLE_HP;

					if (GameInfo.GetInstance().Stamina > GameInfo.GetInstance().TotalStamina)
					{
						GameInfo.GetInstance().Stamina = GameInfo.GetInstance().TotalStamina;
					}

                    gameInfo.CurCoinScore += GetCharAbilityList(ABILITYTYPE.AT_TREAD_PLUS_C);
                    gameManagerbehaviour.OnGameEffect((int)Obj_Type.OT_Effect_hit);
                    GameSoundBehaviour.Instance.PlayPriorSound(GameDefine.GameSound.game_crash);
                    GameCameraBehaviour.Instance.shake(3, 0.15F, 0.5f);
                    // Early treads (distance under 2400) score GOODSTART. Later ones score HIT
                    // plus AT_TREAD_PLUS_S, and only the ability part goes to CharBonusScore.
                    if (gameInfo.GameDistance < 2400)
                    {
                        charFontEffectPool.StartEffect("txt_goodstart", GameData.GOODSTART);
                        gameInfo.CurCandyScore += GameData.GOODSTART;
                    }
                    else
                    {
                        float TempBonusScore = 0.0f;
                        TempBonusScore += GetCharAbilityList(ABILITYTYPE.AT_TREAD_PLUS_S);

                        gameInfo.CharBonusScore += TempBonusScore;

                        TempBonusScore += GameData.HIT;

                        charFontEffectPool.StartEffect("txt_hit", TempBonusScore);

                        gameInfo.CurCandyScore += TempBonusScore;

                        gameInfo.HitBonusScore += GameData.HIT;
                    }
                    // From the second tread in a combo on, every tread adds COMBO.
                    NPC_Combo++;
                    if (NPC_Combo >= 2)
                    {
                        gameInfo.CurCandyScore += GameData.COMBO;
                    }
                    // Checked before the state change, so a tread counts as a chain only when made
                    // while still bouncing from the previous one.
                    if (State_vaule == Obj_State.OS_TRAMPLEJUMP)
                    {
                        NPC_double++; ;
                        StartCoroutine(Double());
                    }
                    State_vaule = Obj_State.OS_TRAMPLEJUMP;
                    JumpCnt = 0;
                }
            }

        }
    }

    private bool IsTread(Collider _other)
    {
        // A tread needs the player falling or bouncing. The rotation looking from the runner's
        // centre to the player's has a negative x part when that direction tips upward, so x below
        // -0.1 requires the player to be clearly above the runner.
        if (State_vaule == Obj_State.OS_TRAMPLEJUMP || State_vaule == Obj_State.OS_LAND)
        {
            Vector3 Player_Center = t.position + collider.bounds.center;
            Vector3 Monster_Center = _other.transform.position + _other.collider.bounds.center;
            Quaternion direction = Quaternion.LookRotation(Player_Center - Monster_Center);
            if (direction.x < -0.1f)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        else
        {
            return false;
        }
    }

    protected override void InitLoadAbility()
    {
        // Fills CharAbilityList from the selected character's skills at its user level, skipping
        // skills with a negative index, before the base step runs.
        ITEM_ID _ID = UserAccount.SelectedGameCharID;
        foreach (SkillAbility _skill in GameData.GetCharInfo(_ID).skills)
        {
            if (_skill.index < 0)
            {
                continue;
            }
            CharAbilityList[_skill.index] = _skill.GetValue(UserAccount.GetUserCharData(_ID).Level);
        }
        base.InitLoadAbility();
    }

    public void OnBrownDash()
    {
        // Starts the spin dash for AT_SKILLTIMEUP seconds with a magnet of the same length and a
        // tornado matched to the current size.
        Brown_DashCheck = true;
        float timer = GetCharAbilityList(ABILITYTYPE.AT_SKILLTIMEUP);
        BrownDashTimer.Start(timer);
        OnMagnet(timer);
        gameSoundBehaviour.PlayLoop(GameDefine.GameSound.game_spindash);
        if (Giant)
        {
            Effect_Tornado_Big = gameManagerbehaviour.OnGameEffect((int)Obj_Type.OT_Effect_Tornado_Big);
        }
        else
        {
            Effect_Tornado = gameManagerbehaviour.OnGameEffect((int)Obj_Type.OT_Effect_Tornado);
        }
    }

    public void OnBrownDashEnd()
    {
        // Ends the spin dash: removes the tornado effects, stops its loop sound and clears the
        // charge and gauge.
        if (Effect_Tornado_Big != null)
        {
            Effect_Tornado_Big.GetComponent<Effect_Tornado_Big>().ActiveFalse();
            Effect_Tornado_Big = null;
        }
        if (Effect_Tornado != null)
        {
            Effect_Tornado.GetComponent<Effect_Tornado>().ActiveFalse();
            Effect_Tornado = null;
        }
        gameSoundBehaviour.StopLoop();
        gameSoundBehaviour.PlaySound(GameDefine.GameSound.game_spindash_end);
        Brown_DashCheck = false;
        Brown_DashCnt = 0;
        SetSkillGauge(0, 190,false);
    }

    protected override void Shield_Sec()
    {
        // Periodic shield: grants one only when none is up.
        if (Shield)
        {
            return;
        }
        OnShield();
        GameSoundBehaviour.Instance.PlaySound(GameDefine.GameSound.game_shield);
    }

    public void HpUp()
    {
        charFontEffectPool.StartEffect("HP_up", -1.0f);
    }

    public void HpDown()
    {
        charFontEffectPool.StartEffect("HP_down", -1.0f);
        hpBar.DamageHp();
    }

    public void SetSkillGauge(float gauge,float y,bool _using = false)
    {
        // Positions, fills and colours the skill gauge. Its y is doubled while giant, it hides at
        // zero or below, red marks a running skill and white a charging one.
        if (skillGauge == null) { return; }

        Transform tr = skillGauge.transform;

        tr.localPosition = new Vector3(tr.localPosition.x,(Giant ? y*2: y), tr.localPosition.z);
        skillGauge.gameObject.SetActive(gauge > 0);
        skillGauge.sliderValue = gauge;
        if (_using)
        {
            skillGaugeSprite.color = new Color(1, 0, 0);
        }
        else
        {
            skillGaugeSprite.color = new Color(1, 1, 1);
        }
    }

    public UISlider skillGauge;
    public UISprite skillGaugeSprite;
    /// <summary>
    /// Booster items waiting for BoosterSlot.SlotsEnable. It is filled when a booster's effect is
    /// used up and drained by RemoveSlot on each fixed step.
    /// </summary>
    public List<ITEM_ID> ReMoveSlotItemlist = new List<ITEM_ID>();

	private void RemoveSlot()
	{
		// Hands queued items to BoosterSlot.SlotsEnable and removes them from the queue. With no
		// BoosterSlot instance, the queue is left for a later step.
		int loop = ReMoveSlotItemlist.Count;
		for (int i = 0; i < loop; i++)
		{
			if (BoosterSlot.Instance != null)
			{
				ITEM_ID _ID = ReMoveSlotItemlist[i];
				BoosterSlot.Instance.SlotsEnable(_ID);
				ReMoveSlotItemlist.Remove(_ID);
				loop--;
			}
		}
	}
}
