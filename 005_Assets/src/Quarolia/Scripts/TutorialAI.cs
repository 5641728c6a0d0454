using UnityEngine;

// The runner of the tutorial (tag "TutorialRunner"): it waits behind the player until the chaser part of the
// tutorial, then runs out in front (frontRun) to be trampled (OnDieAction, as every AI runner).
public class TutorialAI : AI_BROWN
{
	private bool front;

	void Start()
	{
		Init();
		ReStart();
	}

	public void frontRun()
	{
		if (front)
			return;

		front = true;
		Game_Start(ScenarioAI.SA_Run_Fast);
	}
}
