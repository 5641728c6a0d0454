/*
 * Animated bullet obstacle that also slides itself each FixedUpdate, after the base animation and
 * fling step.
 */
using UnityEngine;
using LitJson;

public class BulletObstacle : AniObstacle
{
	public float flyx = -10f;
	
	private float warnPositionX = 3000.0f;
	private float locationX = 1000.0f;
	private bool isWarned;
	
	public BulletObstacle()
	{
		TypeObj = (int)Obj_Type.OT_BulletObstacle;
	}
	
	public override void ReStart()
	{
		base.ReStart();
		t = transform;
		isWarned = false;
	}
	
	public override void OnRemoveObject ()
	{
		base.OnRemoveObject();
		// Subtracting flyx times right: with -10, it moves 10 units per second toward +x.
		t.localPosition -= Vector3.right * flyx * Time.smoothDeltaTime;
	}
	
	protected override void OnLateUpdate ()
	{
		// isWarned flips once the bullet is left of x 3000, and each ReStart clears it.
		if (!isWarned)
		{
			if (t.position.x < warnPositionX)
			{
				isWarned = true;
			}
		}
	}
}
