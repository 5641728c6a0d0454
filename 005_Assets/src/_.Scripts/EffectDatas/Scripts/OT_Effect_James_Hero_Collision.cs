/*
 * Handles trigger hits during the hero boost. Obstacles are smashed: the code spawns crash
 * effects, flags the obstacle, awards smash score and shows a text popup. Runners to the left of x
 * 1000 are killed for hit score and a time bonus. Block contacts are ignored.
 */
using UnityEngine;

/// <summary>
/// 제임스 영웅 부스트 사용시 충돌시 이펙트 처리(OT_Effect_James_Hero_Collision)
/// </summary>
public class OT_Effect_James_Hero_Collision : MonoBehaviour
{
	private BaseGameManager gameManager;
	private CharFontEffectPool charFontEffectPool;

	void Start()
	{
		gameManager = BaseGameManager.Instance;
		charFontEffectPool = CharFontEffectPool.Instance;
	}

	void Update()
	{
	}

	/// <summary>
	/// gameManager is fetched again here in case the trigger fires while it is still null.
	/// charFontEffectPool is not refetched, which is why it is null-checked below.
	/// </summary>
	void OnTriggerEnter(Collider coll)
	{
		if (gameManager == null)
		{
			gameManager = BaseGameManager.Instance;
		}

		if (coll.gameObject.CompareTag("Block"))
		{
		}
		else if (coll.gameObject.CompareTag("Obstacle"))
		{
			// 장애물 처리
			gameManager.OnGameEffect((int)BaseObject.Obj_Type.OT_GiProtest_Effect_CrashUnit1, coll.gameObject.transform.position);
			// The charge effect is parented to the obstacle so it moves with it. This assumes
			// OnGameEffect returns a non-null object.
			GameObject charge = gameManager.OnGameEffect((int)BaseObject.Obj_Type.OT_GiProtest_Effect_CrashUnit_Charge, coll.gameObject.transform.position);
			charge.transform.parent = coll.gameObject.transform;
			// Requires an obstacle component on the collider's object.
			coll.gameObject.GetComponent<obstacle>().SetPlayergiant(true);

			// SMASH is added to both the candy score and the character bonus score.
			GameInfo.GetInstance().CurCandyScore += GameData.SMASH;
			GameInfo.GetInstance().CharBonusScore += GameData.SMASH;

			if (charFontEffectPool != null)
			{
				charFontEffectPool.StartEffect("txt_smash", GameData.SMASH);
			}						
		}
		else if (coll.gameObject.CompareTag("Runner"))
		{
			// Runners at x 1000 or beyond are ignored. Only those left of that line are killed.
			if (coll.gameObject.transform.position.x < 1000)
			{
                coll.gameObject.GetComponent<AI_Runner>().OnDieAction();
				GameInfo.GetInstance().CurCandyScore += GameData.HIT;
				// Sends a time bonus of GameData.HP_RECOVER_ITEM to any listeners registered for
				// "OnTimeBonus".
				Messenger<float>.Broadcast("OnTimeBonus", GameData.HP_RECOVER_ITEM);

				Vector3 pos = coll.gameObject.transform.position;
				// The hit effect is requested 80 units above the runner's position.
				gameManager.OnGameEffect((int)BaseObject.Obj_Type.OT_Effect_hit_02, new Vector3(pos.x, pos.y + 80, pos.z));
			}
		}
	}
}
