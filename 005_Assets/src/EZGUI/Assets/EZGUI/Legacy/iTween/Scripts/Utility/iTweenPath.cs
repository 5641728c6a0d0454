using UnityEngine;
using System;
using System.Collections;

[System.Serializable]
public class ArrayIndexes {
	public int[] indexes;
}

/// <summary>
/// Add this script to an empty GameObject in order to create a path within the Unity Editor.
/// </summary>
public class iTweenPath : MonoBehaviour
{
	/// <summary>
	/// The name of the path.
	/// </summary>
	public string pathName = string.Empty;

	/// <summary>
	/// The color of the path
	/// </summary>
	public Color pathColor = Color.cyan;
	/// <summary>
	/// The possible nodes of the path
	/// </summary>
	public Vector3[] nodes;

	/// <summary>
	/// The rotations along the path
	/// </summary>
	public Quaternion[] rotations;

	/// <summary>
	/// The GameObject to move along the path.
	/// </summary>
	public GameObject target;
	/// <summary>
	/// If true, show path in editor even when it's not selected; else show only path if it's selected.
	/// </summary>
	public bool showAlways = true;

	/// <summary>
	/// The duration of the path.
	/// </summary>
	public float time = 5.0f;

	/// <summary>
	/// The look target.
	/// </summary>
	public Transform lookTarget;

	/// <summary>
	/// Specifies the easing type.
	/// </summary>
	public iTween.EaseType easeType = iTween.EaseType.linear;

	/// <summary>
	/// Specifies the loop type.
	/// </summary>
	public iTween.LoopType loopType;

	/// <summary>
	/// If true, specifies path is in local coordinates.
	/// </summary>
	public bool local = true;

	public GameObject listener;

	/// <summary>
	/// Callback to be invoked when the animation is complete.
	/// </summary>
	public Action onCompleteListener;

	/// <summary>
	/// If true, the rotations are applied along the path.
	/// </summary>
	public bool rotation;

	/// <summary>
	/// Reverses the order of the path nodes if true.
	/// </summary>
	public bool reverse;

	/// <summary>
	/// Keeps the target's current z-coordinate for every node if true.
	/// </summary>
	public bool ignoreZ;
	
	private Hashtable option = new Hashtable();

	private void Start()
	{
		if(target == null)
			target = gameObject;
	}

	/// <summary>
	/// Begins the path.
	/// </summary>
	public void Begin()
	{
		// Drops any callback left from an earlier Begin(Action) so it does not fire for this run.
		onCompleteListener = null;
		// Toggling off then on makes OnEnable run again even when already enabled, which rebuilds
		// the options and restarts the tween.
		enabled = false;
		enabled = true;
	}

	/// <summary>
	/// Begins the path with a given complete callback function
	/// </summary>
	/// <param name="endCallback">
	/// A <see cref="Action"/> An action to invoke when the path is complete
	/// </param>
	public void Begin(Action endCallback)
	{
		onCompleteListener = endCallback;
		enabled = false;
		enabled = true;
	}
	
	/// <summary>
	/// Returns the nodes within the path
	/// </summary>
	/// <returns>
	/// A <see cref="Vector3[]"/>
	/// </returns>
	public Vector3[] GetPaths()
	{
		Vector3[] arr = new Vector3[nodes.Length];
		// Read once, in the same space as the path, so every node gets the target's z from when
		// the path started.
		float ztmp = local ? target.transform.localPosition.z : target.transform.position.z;
		for(int i = 0; i < arr.Length; i++)
		{
			// With reverse, the first output node is the last stored one: for 4 nodes, arr[0] =
			// nodes[3].
			arr[i] = reverse ? nodes[nodes.Length - 1 - i] : nodes[i];

			if(ignoreZ)
				arr[i].z=ztmp;
		}
		return arr;
	}

	private void OnEnable()
	{
		// Cleared first so keys such as looktarget, pathrotation or islocal from a previous run do
		// not carry over.
		option.Clear();
		if(target == null)
			target = gameObject;
		option["path"] = GetPaths();
		option["movetopath"] = false;
		option["time"] = time;
		option["easetype"] = easeType;
		option["looptype"] = loopType;
		// Must match the name of OnITweenPathEnd below; the callback is found by this string.
		option["oncomplete"] = "OnITweenPathEnd";
		option["oncompletetarget"] = gameObject;

		// A look target takes precedence, so rotations are used only when no look target is set.
		if(lookTarget != null) 
		{
			option["looktarget"] = lookTarget;
		}
		else if (rotation)
		{
			option["pathrotation"] = rotations;
		}

		if(local)
			option["islocal"] = local;
		
		if(target != null && Application.isPlaying)
			iTween.MoveTo(target, option);
	}

	private void OnITweenPathEnd()
	{
		// Disabling also stops the gizmo from drawing for a finished path.
		enabled = false;
		if(onCompleteListener != null)
			onCompleteListener();
	}
	
	private void OnDrawGizmos()
	{
		if(showAlways)
			OnDrawGizmosSelected();
	}

	private void OnDrawGizmosSelected()
	{
		if(enabled)
		{
			// Gizmos draw the stored nodes, ignoring reverse and ignoreZ.
			Vector3[] path = nodes;
			if(local)
			{
				// Local nodes are relative to the parent; with no parent they are already world
				// positions.
				Transform parent = transform.parent;
				path = new Vector3[nodes.Length];
				for(int i = 0; i < nodes.Length; i++)
				{
					path[i] = parent != null ? parent.TransformPoint(nodes[i]) : nodes[i];
				}
			}
			iTween.DrawPath(path, pathColor);
		}
	}
}
