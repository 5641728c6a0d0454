/*
 * A click handler that sets Time.timeScale to 1, running the game at normal speed.
 */
using UnityEngine;
using common.util;

public class PauseButton : MonoBehaviour {
	bool Pauseck;
	
	void Start () 
	{
		Pauseck = false;
	}
	
	void Update () {
	
	}
	
	private void OnClick()
	{
		Pauseck = false;
		
		if(Pauseck)
		{
			Time.timeScale = 0;
			Pauseck = true;
		}
		else 
		{
			Time.timeScale = 1.0f;
			Pauseck = false;
		}
	}
}
