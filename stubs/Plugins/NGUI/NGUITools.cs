// Stand-in for NGUI: NGUITools and NGUIMath, the helpers the scripts call.
using UnityEngine;

public static class NGUITools
{
	public static T FindInParents<T>(GameObject go) where T : Component
	{
		if (go == null)
		{
			return null;
		}
		for (Transform t = go.transform; t != null; t = t.parent)
		{
			T comp = t.GetComponent<T>();
			if (comp != null)
			{
				return comp;
			}
		}
		return null;
	}

	public static Camera FindCameraForLayer(int layer)
	{
		int layerMask = 1 << layer;
		foreach (Camera cam in Camera.allCameras)
		{
			if ((cam.cullingMask & layerMask) != 0)
			{
				return cam;
			}
		}
		return null;
	}
}

public static class NGUIMath
{
	// Bounds of the widgets under the transform, in its local space; a widget is a unit square scaled by its transform.
	public static Bounds CalculateRelativeWidgetBounds(Transform relativeTo)
	{
		UIWidget[] widgets = relativeTo.GetComponentsInChildren<UIWidget>();
		if (widgets.Length == 0)
		{
			return new Bounds(Vector3.zero, Vector3.zero);
		}
		Matrix4x4 toLocal = relativeTo.worldToLocalMatrix;
		Bounds b = new Bounds(toLocal.MultiplyPoint(widgets[0].transform.position), Vector3.zero);
		foreach (UIWidget w in widgets)
		{
			Transform t = w.transform;
			b.Encapsulate(toLocal.MultiplyPoint(t.TransformPoint(new Vector3(-0.5f, -0.5f, 0f))));
			b.Encapsulate(toLocal.MultiplyPoint(t.TransformPoint(new Vector3(0.5f, 0.5f, 0f))));
		}
		return b;
	}
}
