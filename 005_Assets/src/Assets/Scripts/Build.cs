using UnityEngine;

/// <summary>
/// What kind of build runs: a release build hides the debug and offline paths; BuildSimulation makes the
/// editor behave as a device build.
/// </summary>
public static class Build
{
	public static bool BuildSimulation;

	public static bool isDebugBuild
	{
		get { return Debug.isDebugBuild; }
	}

	public static bool isReleaseBuild
	{
		get { return !Debug.isDebugBuild; }
	}

	public static bool isEditor
	{
		get { return Application.isEditor && !BuildSimulation; }
	}

	public static bool isBuild
	{
		get { return !isEditor; }
	}
}
