/*
 * Extension predicates that split the four PanelStep values into showing and hidden halves, so
 * each begin state counts with where it is heading.
 */
using UnityEngine;

public static class StepMethod
{
	public static bool IsShowing (this PanelStep step)
	{
		return step == PanelStep.ShowBegin || step == PanelStep.Showing;
	}

	public static bool IsHidden (this PanelStep step)
	{
		return step == PanelStep.HideBegin || step == PanelStep.Hidden;
	}
}
