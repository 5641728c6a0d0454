// What the MainGame scene holds besides the run and the HUD (host/MainGameScene.cs) for pausing and for the run's
// end: the back key's manager (the back key pauses) and the confirm popup that asks again when the game data
// update fails.
using UnityEngine;

public static partial class Scenes
{
	static void MainGameEnd()
	{
		Make("BackBtnManager", null).AddComponent<BackBtnManager>();
		GameObject confirm = Make("ConfirmPopup", null);
		confirm.AddComponent<ConfirmPopup>().popup = Panel<PopupBehaviour>("Popup", confirm.transform);
		Activate();
	}
}
