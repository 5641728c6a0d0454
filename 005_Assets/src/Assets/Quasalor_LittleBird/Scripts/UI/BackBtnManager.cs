/*
 * Maps scene names to back-button actions and picks the current one on every scene load. It runs
 * that action when Escape is pressed while no scene is loading.
 */
using System.Collections.Generic;
using UnityEngine;

public class BackBtnManager : MonoBehaviour
{
	public static BackBtnManager instance;
	private readonly bool BACK_BUTTON = true;
	
	private Dictionary<string, IBackBtnAction> actionMap = new Dictionary<string, IBackBtnAction>();
	
	private IBackBtnAction defaultAction = new DummyBackBtnAction();
	/// <summary>
	/// Starts as a no-op, so Escape does nothing until the first OnLevelWasLoaded picks an action.
	/// </summary>
	private IBackBtnAction curAction = new DummyBackBtnAction();

	public static void Enable(bool enabled)
	{
 		if(instance != null)
		{
			instance.enabled = enabled;
		}
	}
	void Awake ()
	{
		actionMap.Clear();
		// Keys are Scene enum names and must match Application.loadedLevelName to be found.
		actionMap.Add(Scene.Booting.ToString(), new BackBtnActionApplicationQuit());
		actionMap.Add (Scene.Lobby.ToString (), new BackBtnActionLobby ());
		actionMap.Add (Scene.MainGame.ToString(), new BackBtnActionMainGame ());
		
		// The first instance becomes the static one that Enable uses; disabling the component
		// stops Update and with it the key handling.
		if (instance == null)
		{
			instance = this;
		}
	}

	void OnDestroy()
	{
		if(instance == this)
		{
			instance = null;
		}
	}

	private IBackBtnAction GetBtnAction (string levelName)
	{
		if (actionMap.ContainsKey(levelName))
			return actionMap [levelName];
		// Scenes with no entry get the no-op action.
		return defaultAction;
	}

	void OnLevelWasLoaded (int level)
	{
		string levelName = Application.loadedLevelName;
		curAction = GetBtnAction (levelName);
	}
		
	private void OnPressBackButton()
	{
		if (curAction != null)
			curAction.OnPressBackButton ();
	}
		
	void Update () {
		if (BACK_BUTTON && Input.GetKeyDown(KeyCode.Escape))
		{
			if (Application.isLoadingLevel == false)
			{	
				this.OnPressBackButton();
			}
		}
	}
}
