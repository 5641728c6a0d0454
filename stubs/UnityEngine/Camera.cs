// Stand-in for the Unity engine: Camera. Nothing is drawn; the stand-in's camera looks at the world as
// the screen: one world unit is one pixel, (0, 0) the bottom-left corner, and viewport points are the
// screen point over Screen.width and Screen.height.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		// The layers the camera sees, one bit each; all of them unless set.
		public int cullingMask = -1;

		// The enabled cameras on active objects.
		public static Camera[] allCameras
		{
			get
			{
				List<Camera> list = new List<Camera>();
				foreach (GameObject go in PlayerLoop.LiveObjects())
				{
					if (!go.activeInHierarchy)
						continue;
					foreach (Component c in go.components)
					{
						Camera cam = c as Camera;
						if (cam != null && cam.enabled)
							list.Add(cam);
					}
				}
				return list.ToArray();
			}
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			return position;
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return position;
		}

		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			return new Vector3(position.x / Screen.width, position.y / Screen.height, position.z);
		}

		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			return new Vector3(position.x * Screen.width, position.y * Screen.height, position.z);
		}
	}
}
