/*
 * Holds three middleground children and scrolls the whole group left. Init caches the children and
 * their Middlegroud components so that a manager can read their sizes. FixedUpdate translates the
 * group by Speed each physics step and snaps it back to x 900 once it passes TurnX.
 */
using UnityEngine;

/// <summary>
/// 백그라운드 정리
/// </summary>
public class MiddleGroup : MonoBehaviour
{
	public Shader shader1;
	Texture texture;
	Vector3 temp;
	Transform t;
	float Speed;
	float TurnX;

	/// <summary>
	/// Child objects found by name in Init. Their components fill `mbg` at matching indices.
	/// </summary>
	private GameObject[] Obj = new GameObject[3];

	public Middlegroud[] mbg = new Middlegroud[3];

	#region Start() & Init()

	public void Init()
	{
		t = transform;

		// Init must run before `t` is read in FixedUpdate, because `t` is assigned only here.
		Obj[0] = transform.FindChild("Middleground1").gameObject;
		Obj[1] = transform.FindChild("Middleground2").gameObject;
		Obj[2] = transform.FindChild("Middleground3").gameObject;

		mbg[0] = Obj[0].GetComponent<Middlegroud>();
		mbg[1] = Obj[1].GetComponent<Middlegroud>();
		mbg[2] = Obj[2].GetComponent<Middlegroud>();
	}

	#endregion

	void FixedUpdate()
	{
		// Movement is per fixed step, not scaled by time, so Speed is in units per physics step.
		transform.Translate(Vector3.left * Speed);

		// Only x is reset. For example, a group at (-1000, 50) with TurnX -900 moves to (900, 50).
		if (t.position.x < TurnX)
		{
			temp = transform.position;
			temp.x = 900;
			transform.position = temp;
		}
	}
}
