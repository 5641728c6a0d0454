using UnityEngine;

/// <summary>Told when a BaseObject it placed is disposed of.</summary>
public interface DisposeListener
{
	void OnDispose(Transform trans);
	void OnDispose0();
}
