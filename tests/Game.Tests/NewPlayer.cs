using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;

namespace Game.Tests
{
	// Each test's start: a new start of the player (PlayerLoop.Reset) on a data folder of its own, with the game's
	// statics as a new start has them (the popup queue empty, no promotion shown), by a user who has done the
	// in-game tutorial (else the Lobby queues its offer first and the game start goes to it).
	static class NewPlayer
	{
		public static void Start(string name)
		{
			PlayerLoop.Reset();
			PlayerLoop.DataFolder = Path.Combine(Path.GetTempPath(), name + "-" + System.Guid.NewGuid().ToString("N"));
			((LinkedList<PopupBehaviour>)typeof(PopupBehaviour).GetField("popupQueue", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
			PromotionPopup.showed = false;
			common.config.GamePrefs.SetBool(MissionManager.TUTORIAL_PREF, true);
		}
	}
}
