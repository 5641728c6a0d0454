// Stand-in for NGUI: UIButtonActivate, which sets its target active when the button is clicked.
using UnityEngine;

public class UIButtonActivate : MonoBehaviour
{
	public GameObject target;

	void OnClick()
	{
		if (target != null)
			target.SetActive(true);
	}
}
