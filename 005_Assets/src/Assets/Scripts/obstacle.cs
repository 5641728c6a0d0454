using UnityEngine;

// An obstacle on the run: it hurts the runner who hits it, or, hit by a giant, dashing or shielded runner
// (SetPlayergiant(true)), it flies off up and to the right, spinning, and goes back to the pool.
public class obstacle : Earth
{
	public bool PlayerGiant;
	protected float randYPos;
	protected Vector3 pos;

	public override void ReStart()
	{
		base.ReStart();
		PlayerGiant = false;
		randYPos = UnityEngine.Random.Range(30, 1000);
	}

	public void SetPlayergiant(bool giant)
	{
		PlayerGiant = giant;
	}

	public override void OnRemoveObject()
	{
		if (!PlayerGiant)
		{
			return;
		}

		pos = t.position;
		pos.x += 2000.0f * Time.deltaTime;
		pos.y += randYPos * Time.deltaTime;
		t.position = pos;
		t.Rotate(new Vector3(0.0f, 0.0f, -30.0f));

		if (pos.x > 1200f)
		{
			ActiveFalse();
		}
	}
}
