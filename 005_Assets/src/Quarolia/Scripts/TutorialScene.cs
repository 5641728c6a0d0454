using UnityEngine;

// Whether the tutorial scene is the one playing (the lobby's panels skip their popups and costs in it).
public static class TutorialScene
{
	public static bool InProgress
	{
		get { return Application.loadedLevelName == Scene.tutorial.ToString(); }
	}
}
