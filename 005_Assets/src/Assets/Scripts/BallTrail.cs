/*
 * A trail whose width grows with the target's height and whose points can be dropped onto the
 * ground by a downward raycast plus an offset.
 */
using UnityEngine;

public class BallTrail : Trail
{
	public LayerMask groundLayer;
	
	public Vector3 offset = new Vector3 (0, 0, 0);
	public float minWidth = 0.2f;
	public float maxWidth = 0.2f;
	public float scale = 0.1f;
	
	public int bound = 2;
	
	protected override void UpdateTransform( out Vector3 pos, out float width) {
		pos = target.position;
		// With y 3, scale 0.1 and minWidth 0.2 the raw width is 0.5 before clamping, so the
		// default maxWidth of 0.2 keeps it at 0.2.
		width = Mathf.Clamp (minWidth + pos.y*scale, minWidth, maxWidth);

		if (groundLayer.value != 0) {
			Ray ray = new Ray(pos, Vector3.down);

			RaycastHit hit;
			if (Physics.Raycast(ray, out hit, 200f,  groundLayer.value)) {
				pos = hit.point + offset; 
			}
		}
	}

	void StartTrail0(Ball ball) {
		target = ball.transform;
		StartTrail();
	}
}
