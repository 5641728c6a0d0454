/*
 * Runs a group of Unity particle systems as one effect: starting passes the longest total run time
 * to Init and plays them all, stopping clears and stops them, and while time is paused LateUpdate
 * advances them by real elapsed time.
 */
using UnityEngine;

public class ParticleEffect : AbstractEffectEvent {
	
	public bool playOnAwake;
	
	public bool playOnPuaseState = false;
	private float lastTime;
	

	public UnityEngine.ParticleSystem[] particleSystem;
	
	private void OnEnable() {
		foreach(var item in particleSystem) {
			item.playOnAwake = playOnAwake;
		}
	}
	
	public override void OnStartEffect ()
	{
		float duration = GetDuration(particleSystem);
		Init(duration , playOnAwake);
		foreach(var item in particleSystem) {
			item.Play();
		}
		lastTime = Time.realtimeSinceStartup;
	}
	
	private float GetDuration(UnityEngine.ParticleSystem[] particleSystem) {
		float d = 0;
		foreach(var psys in particleSystem) {
			psys.playOnAwake = playOnAwake;
			// Example: delay 0.5, duration 2, lifetime 1 gives 3.5, and the largest such value
			// wins; an empty array gives 0.
			float tTime = psys.startDelay + psys.duration + psys.startLifetime;
			if(tTime > d) d = tTime;
		}
		return d;
	}
	
	public override void OnEndEffect ()
	{
	}
	
	public override void OnStop() {
		foreach(var item in particleSystem) {
			item.Clear();
			item.Stop();
		}
	}
	
	private bool IsPlayOnPuase() {
		return Time.timeScale == 0 && playOnPuaseState && start;
	}
	
	private void LateUpdate() {
		if(IsPlayOnPuase()) {
			float frame = Time.realtimeSinceStartup - lastTime;
			foreach(var item in particleSystem) {
				if(start) {
					// Passing false for restart continues from the current state instead of
					// rewinding.
					item.Simulate(frame , true , false);
				}
			}
			lastTime = Time.realtimeSinceStartup;
		}
	}
	

	
}
