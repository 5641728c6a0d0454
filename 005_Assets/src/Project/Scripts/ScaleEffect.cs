/*
 * Animates localScale from beginRatio to endRatio, where interp 0 gives beginRatio and 1 gives
 * endRatio; Scale restarts the effect from time 0.
 */
using UnityEngine;

public class ScaleEffect : AbstractEffect {
	public Vector3 beginRatio = Vector3.one;
	public Vector3 endRatio = Vector3.one;
	protected override void Initialize() {
	}
	public void Scale() {
		Initialize();
		enable = true;
		time = 0;
	}
	
	protected override void Action(float interp) {
		transform.localScale = Vector3.Lerp(beginRatio , endRatio , interp);
	}
}
