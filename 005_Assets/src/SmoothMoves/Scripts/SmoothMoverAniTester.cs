/*
 * Each press of the 1 key plays the next animation index on the target, starting from 0.
 */
using UnityEngine;
using SmoothMoves;

public class SmoothMoverAniTester : UnityEngine.MonoBehaviour
{
	public SmoothMoves.BoneAnimation TargetAnimation;
	private int idxAni = 0;

	void Update ()
	{
		if (UnityEngine.Input.GetKeyDown (KeyCode.Alpha1))
		{
			TargetAnimation.Play (idxAni);
			idxAni++;
			return;
		}
	}
}
