using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// A grid of cells under this object (which holds the UIPanel and UIDraggablePanel that scroll it): one cell per
// value of its UIGridModel, made from the cell prefab and laid out cellSize apart, rows downward and columns
// rightward. Cells are kept and reused when the model changes. Tells the UIGridEventListeners on this object and
// its parents when the model has changed.
public class UIGridLayout : MonoBehaviour {
	public GameObject cellPrefab;
	public Vector2 cellSize = new Vector2(100f, 100f);
	public string color;
	public Action onEndPosition;
	[NonSerialized]
	public UIGridCell[] components = new UIGridCell[0];

	private UIGridModel model;
	private List<Transform> cells = new List<Transform>();

	public void SetModel(IList data, bool rowMajor, int count = 1) {
		SetModel(new UIGridModel(data, rowMajor, count));
	}

	public void SetModel(UIGridModel model) {
		SetModel(model, null, int.MaxValue);
	}

	// Builds the cells of at most maxRows rows, then puts the draggable panel back to its start
	public void SetModel(UIGridModel model, UIDraggablePanel panel, int maxRows) {
		this.model = model;
		List<UIGridCell> shown = new List<UIGridCell>();
		for (int i = 0; i < model.Count; i++) {
			int row = model.GetRow(i);
			int col = model.GetColumn(i);
			if (row >= maxRows)
				continue;
			Transform cell = GetOrCreateCell(shown.Count);
			cell.gameObject.SetActive(true);
			cell.localPosition = new Vector3(col * cellSize.x, -row * cellSize.y, 0f);
			UIGridCell component = cell.GetComponent<UIGridCell>();
			component.SetCell(model.GetValue(row, col), color);
			shown.Add(component);
		}
		for (int i = shown.Count; i < cells.Count; i++)
			cells[i].gameObject.SetActive(false);
		components = shown.ToArray();
		if (panel != null)
			panel.ResetPosition();
		if (onEndPosition != null)
			onEndPosition();
		for (Transform t = transform; t != null; t = t.parent) {
			foreach (MonoBehaviour b in t.gameObject.GetComponents<MonoBehaviour>()) {
				if (b is UIGridEventListener)
					((UIGridEventListener)b).OnModelChanged();
			}
		}
	}

	private Transform GetOrCreateCell(int index) {
		if (index < cells.Count)
			return cells[index];
		GameObject go = (GameObject)Instantiate(cellPrefab);
		Transform cell = go.transform;
		cell.parent = transform;
		cell.localScale = Vector3.one;
		cells.Add(cell);
		return cell;
	}

	public UIGridModel GetModel() {
		return model;
	}

	public int GetColumnCount() {
		return model == null ? 0 : model.GetColumnCount();
	}

	// The cell at (row, col); a grid without a model (cells placed in the scene) has its children as one column
	public Transform GetCell(int row, int col) {
		if (model == null)
			return col == 0 && row >= 0 && row < transform.childCount ? transform.GetChild(row) : null;
		int index = model.GetIndex(row, col);
		if (row < 0 || col < 0 || index >= model.Count || components == null || index >= components.Length)
			return null;
		return components[index].transform;
	}

	public T GetCellComponent<T>(int row, int col) where T : Component {
		Transform cell = GetCell(row, col);
		return cell == null ? null : cell.GetComponent<T>();
	}
}
