using UnityEngine;

// A cell of a UIGridLayout: shows one value of the grid's model.
public abstract class UIGridCell : MonoBehaviour {
	public abstract void SetCell(object val, string color);
}
