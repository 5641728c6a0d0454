/*
 * Root of the pooled effects. Start caches gameInfo, the game manager and the transform t, and
 * FixedUpdate calls the overridable OnRemoveObject every step. ActiveFalse returns the object to
 * the manager's pool under the TypeObj that each subclass sets in its constructor. OnInitDrawCk
 * parks an effect at a fixed local position for a short count of steps before despawning it.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 모든 이펙트들의 부모
/// </summary>
public class BaseEffect : CachedBehaviour
{
    protected bool bInitDrawCk = false;
    protected bool StartCk = false;
    protected GameInfo gameInfo;
    protected Vector3 tempPostion;
    protected int TypeObj; //해당 오브젝트 타입 셋팅
    public float addX;
    public float addY;
    public float addZ;
    public int cnt;

    protected BaseGameManager gameManagerbehaviour;
    protected Transform t;
    public virtual void ActiveFalse()
    {
        // The early return for an already inactive object means repeated calls within one step
        // despawn the object only once.
        if (!gameObject.activeSelf)
            return;

        if (gameManagerbehaviour == null)
        {
            gameManagerbehaviour = BaseGameManager.Instance;
        }
        gameManagerbehaviour.DespawnPoolType(TypeObj, this.gameObject);
    }

    //맨처음에 한번만 들어온다. 변경하고싶으면 Awkae
    public virtual void Start()
    {
        StartCk = true;
        gameInfo = GameInfo.GetInstance();
        gameManagerbehaviour = BaseGameManager.Instance;
        t = transform;
    }
    //자식클래서도 있어서 virtual이필요없다.
    protected void FixedUpdate()
    {
        // With cnt starting at 0, it reads 0 through 5 on the first six steps and 6 on the
        // seventh, which despawns the effect.
        if (bInitDrawCk == true){
            if (cnt > 5)
            {
                ActiveFalse();
                bInitDrawCk = false;
            }
            cnt++;
        }
        OnRemoveObject();
    }
    /// <summary>
    /// 이펙트 destroy 조건
    /// </summary>
    public virtual void OnRemoveObject()
    {

    }
    /// <summary>
    /// 이펙트 이동
    /// </summary>
    public virtual void Move()
    {

    }
    public void OnInitDrawCk()
    {
        bInitDrawCk = true;
        transform.localPosition = new Vector3(-2000f, 100f, 400f);

    }

    public void InitDarw()
    {
    }

    IEnumerator initDraw11()
    {
        for (; ; ){
            yield return new WaitForSeconds(0.5f);
            ActiveFalse();
            if (TypeObj == (int)BaseGameManager.GOBJ_TYPE.EFFECT_BOOST_HP)
            {
                bInitDrawCk = false;
            }
            bInitDrawCk = false;
            yield break;
        }
    }
}
