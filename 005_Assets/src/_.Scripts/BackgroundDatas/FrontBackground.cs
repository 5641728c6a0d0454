using UnityEngine;

// The foreground layer of the map, hidden during bonus time.
public class FrontBackground : MonoBehaviour
{
	public void SetActive(bool active)
	{
		gameObject.SetActive(active);
	}
}
