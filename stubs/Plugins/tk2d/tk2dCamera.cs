// Stand-in for 2D Toolkit: the 2D camera, reachable through its static inst.
using UnityEngine;

public class tk2dCamera : MonoBehaviour
{
	public static tk2dCamera inst;

	void Awake()
	{
		inst = this;
	}
}
