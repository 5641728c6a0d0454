/*
 * Base class for particle effects. Start collects every ParticleSystem under the object. OnEnable
 * places the effect at the player's position plus the addX/addY/addZ offsets. Each OnRemoveObject
 * call deactivates the effect once none of those systems is still playing, and then calls Move.
 */
using UnityEngine;

/// <summary>
/// 파티클 참조관련
/// </summary>
public class BaseParticle : BaseEffect
{
	/// <summary>
	/// Filled once in Start. Includes systems on this object and all of its children.
	/// </summary>
	protected ParticleSystem[] particles;
	/// <summary>
	/// Scratch flag for OnRemoveObject. It is true only if no cached system is playing.
	/// </summary>
	protected bool check;
	protected bool playcheck;

	public override void Start()
	{
		base.Start();
		particles = transform.GetComponentsInChildren<ParticleSystem>();
		playcheck = false;
	}

	/// <summary>
	/// If `particles` is empty, `check` stays true, so the effect is deactivated on the first call.
	/// </summary>
	public override void OnRemoveObject()
	{
		if (bInitDrawCk) return;

		check = true;

		foreach (ParticleSystem p in particles)
		{
			if (p.isPlaying == true)
			{
				check = false;
			}
		}

		if (check == true)
		{
			ActiveFalse();
			playcheck = false;
		}

		// Runs even on the call that deactivated the effect, so subclasses that reposition in Move
		// still update once more.
		Move();
	}

	protected virtual void OnEnable()
	{
		if (gameInfo == null)
			gameInfo = GameInfo.GetInstance();

		// Without a player there is no anchor, so the effect keeps whatever position it had.
		if (gameInfo.player == null) return;

		if (bInitDrawCk) return;

		tempPostion = gameInfo.player.t.position;
		tempPostion.x += addX;
		tempPostion.y += addY;
		tempPostion.z += addZ;
		transform.position = tempPostion;
	}
}
