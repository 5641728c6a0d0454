/*
 * Runs a boss character as a state machine in Update, moving its transform along x at speeds
 * scaled by Time.deltaTime and hiding itself when a run ends. FeverStart and FastRun show the
 * object, place it at fixed coordinates and pick a state. Boss_Die starts a two-leg retreat (left,
 * then right). HitAiMotion overlays a one-shot hit animation. During BS_FastMove the effect object
 * is dragged along with the boss.
 */
using UnityEngine;


public class AI_BOSS : MonoBehaviour
{
    public SmoothMoves.BoneAnimation _boneAnimation;
	public Vector3 tempPos;
	Transform	t;

	public GameObject Effect_RunFast_Char;
	
    public enum BossState
    {
        BS_None,
        BS_Move,
        BS_FastMove,
        BS_RunAway1,
        BS_RunAway2,

    }


    public TreasureBox treasureBox;
    // Use this for initialization
	public BossState bs_State;
    void Start()
    {

        setActive(false); // 隱藏我

        BeginBonusTimeAnim();
		
		bs_State =	BossState.BS_None;
		
		t		= gameObject.transform;

    }

	
	
    // Update is called once per frame
    void Update()
    {

        switch (bs_State){

	        case BossState.BS_None:
				 // Deactivating the GameObject also stops Update, so this branch runs once until
				 // FastRun or FeverStart reactivates the object.
				 setActive(false); // 隱藏我
                break;

	        case BossState.BS_Move:
		        break;

	        case BossState.BS_RunAway1:
            
                tempPos	= t.position;
                // At 100 units per second and 60 fps this is about 1.67 units per frame; from x =
                // 760, where FeverStart places the boss, dropping below 600 takes 160 units, about
                // 1.6 seconds.
                tempPos.x -= 100.0f * Time.deltaTime; ; //移動的速度 改這
                t.position	= tempPos;
                if (t.position.x < 600)
                {
                    bs_State = BossState.BS_RunAway2; // 尋畢返回		
                    _boneAnimation.Play(0);
                }
                break;
            case BossState.BS_RunAway2:
                tempPos = t.position;
                // Runs back right at 600 units per second; from just under 600 to past 1200 takes
                // about one second, after which BS_None hides the object.
                tempPos.x += 600f * Time.deltaTime; ; //移動的速度 改這
                t.position = tempPos;
                if (t.position.x > 1200)
                {
                    bs_State = BossState.BS_None; // 尋畢返回		
                }
                break;

            case BossState.BS_FastMove:
                tempPos = t.position;
                // From FastRun's start at x = -150, passing 1200 covers 1350 units, about 1.1
                // seconds at 1200 units per second.
                tempPos.x += 1200.0f * Time.deltaTime; ; //移動的速度 改這
                t.position = tempPos;
				
			
				// 加入關於Effect的位置移動.				
				Effect_RunFast_Char.transform.position = tempPos;
				



                if (t.position.x > 1200)
                {
                    bs_State = BossState.BS_None; // 尋畢返回	
                    setActive(false); // 隱藏我	
					Effect_RunFast_Char.SetActive(false);
					
                }
                break;

		} // end switch




    }





    //------------
    public void BeginBonusTimeAnim()
    {

        _boneAnimation.CrossFade("move_00");

    }
    //------------
    public void FastRun()
    {
        setActive(true); // 顯示我
        bs_State = BossState.BS_FastMove; // 移動
        tempPos = transform.position;
        tempPos.x = -150.0f;
        tempPos.y = 150.0f;
        tempPos.z = -11.0f;
        transform.position = tempPos;
		
		//-----------
					// 下面登場.
					Effect_RunFast_Char.SetActive(true);
		
		// 播放音效.
		GameSoundBehaviour.Instance.PlaySound(GameDefine.GameSound.game_runaway);
    }
    //------------
    public void FeverStart()
    {
        setActive(true); // 顯示我
        bs_State = BossState.BS_Move; // 移動
        BeginBonusTimeAnim();
        tempPos = transform.position;
        tempPos.x = 760f;
        tempPos.y = 150.0f;
        tempPos.z = -10.0f;
        transform.position = tempPos;
    }


    public void setActive(bool active)
    {
        this.gameObject.SetActive(active);
    }

    //-------
    public void HitAiMotion()
    {
        // Ignored while retreating, so a hit cannot replace the crossfade that Boss_Die started.
        if (bs_State == BossState.BS_RunAway1) { return; }
        _boneAnimation[1].time = 0;
        // Clip 1 is rewound, put on layer 1 above the base clip and set to play once, so each hit
        // restarts it and it stops instead of looping.
        _boneAnimation[1].layer = 1;
        _boneAnimation[1].wrapMode = WrapMode.Once; // 只播一次

        _boneAnimation.CrossFade("move_01");
    }

    public void Boss_Die()
    {
        bs_State = BossState.BS_RunAway1; // 切換到另外一個模式
        _boneAnimation.CrossFade(0);

    }
}
