/*
 * Builds an in-game debug panel of toggle buttons that change runtime settings and trigger player
 * effects, and it exists only in development builds or in the editor. Start fills a grid model in
 * which each cell names a handler method on this game object, then hides the panel, and ToggleUI
 * shows or hides it. The handlers act directly on shared singletons for sound, game state, the
 * player and the background.
 */
using UnityEngine;
using System.Collections.Generic;

public class DebugMenu : MonoBehaviour {

	public GameObject ui;
	public UIGridLayout buttonGrid;

	public GameObject[] background;

	public MissionDebugger mission;

	void Start()
	{
		// In a release build outside the editor the whole object is destroyed, so none of the
		// handlers can run there.
		if(Debug.isDebugBuild == false && Application.isEditor == false)
		{
			Destroy(this.gameObject);
			return;
		}

		List<UIButtonCellData> model = new List<UIButtonCellData>();

		// Each button's starting checked state copies the current setting. For example, VSync
		// starts checked when the sync count is above zero, so the buttons start in step with the
		// game.
		model.Add( new UIButtonCellData("VSync " + QualitySettings.vSyncCount, this.gameObject, "OnVSync", null, (QualitySettings.vSyncCount > 0)) );
		model.Add( new UIButtonCellData("Sound", this.gameObject, "OnSound", null, !GameSoundBehaviour.Instance.IsMute()) );
		model.Add( new UIButtonCellData("Fever", this.gameObject, "OnFever", null, (GameInfo.GetInstance().GameState == GameInfo.GS_State.GS_FEVER) ) );
		model.Add( new UIButtonCellData("Mission", this.gameObject, "OnMission", null, mission.IsVisible()) );
		model.Add( new UIButtonCellData("Unbeatable", this.gameObject, "OnUnbeatable", null, false) );
		model.Add( new UIButtonCellData("RunFast", this.gameObject, "OnRunFast", null, false) );
		model.Add( new UIButtonCellData("Dash", this.gameObject, "OnDash", null, false) );
		model.Add( new UIButtonCellData("Magnet", this.gameObject, "OnMagnet", null, false) );
		model.Add( new UIButtonCellData("Giant", this.gameObject, "OnGiant", null, false) );
		model.Add( new UIButtonCellData("Stamina", this.gameObject, "OnStamina", null, false) );
		model.Add( new UIButtonCellData("Change Background", this.gameObject, "OnBackgroundChange", null, false) );
		buttonGrid.SetModel( new UIGridModel(model, false, 10) );

		// The panel starts hidden once the grid has been filled.
		ui.SetActive (false);
	}

	void ToggleUI(GameObject o)
	{
		ui.SetActive (!ui.activeSelf);
	}

	void OnMission(GameObject o)
	{
		mission.ToggleUI();
	}

	void OnSound(GameObject o)
	{
		GameSoundBehaviour.Instance.SetMute( !GameSoundBehaviour.Instance.IsMute() );
	}

	private void OnBackground(GameObject o)
	{
		// Every object takes the opposite of the first one's state, so mixed states end up
		// uniform; the array needs at least one element.
		bool lastState = background[0].activeSelf;

		foreach(GameObject g in background)
			g.SetActive(!lastState);
	}
	
	private void OnBuildSimulation(GameObject o)
	{
		Build.BuildSimulation = (Build.BuildSimulation == true) ? false : true;
	}

	private void OnVSync(GameObject o)
	{
		UIToggle toggle = o.GetComponent<UIToggle>();
		UILabel label = o.GetComponentInChildren<UILabel>();

		// Cycles the sync count 0 to 1 to 2 to 0. From 1 it becomes 2, the toggle stays checked
		// and the label reads VSync 2.
		if (QualitySettings.vSyncCount == 2)
			QualitySettings.vSyncCount = 0;
		else if (QualitySettings.vSyncCount == 0)
			QualitySettings.vSyncCount = 1;
		else
			QualitySettings.vSyncCount = 2;

		toggle.isChecked = (QualitySettings.vSyncCount > 0);
		label.text = "VSync " + QualitySettings.vSyncCount;
	}

	void OnFever(GameObject o)
	{
		if(BaseGameManager.Instance != null)
		{
			BaseGameManager.Instance.FeverInit();
		}
	}

	void OnUnbeatable(GameObject o)
	{
		GameInfo.GetInstance().player.Evasion();
	}

	void OnRunFast(GameObject o)
	{
		GameInfo.GetInstance().player.OnItemRunFast();
	}

	void OnMagnet(GameObject o)
	{
		GameInfo.GetInstance().player.OnMagnet(3);
	}

	void OnGiant(GameObject o)
	{
		GameInfo.GetInstance().player.OnGiant();
	}

	void OnStamina(GameObject o)
	{
		// Adds stamina on each press, and no upper limit is applied here.
		GameInfo.GetInstance().Stamina += 1000;
	}

	void OnDash(GameObject o)
	{
		GameInfo.GetInstance().player.OnDashItem();
	}
	
	private void OnBackgroundChange(GameObject o)
	{
		Background.Instance.BackgroundChangAction();
	}
	
	/// <summary>
	/// Static so that other code can read the flag that OnMapName flips.
	/// </summary>
	public static bool mapName = false;
	private void OnMapName(GameObject o)
	{
		mapName = !mapName;
	}
}
