using System.Collections;

// The values of a UIGridLayout: a list laid out in rows and columns. Row by row (rowMajor) with `count` columns,
// or column by column with `count` rows; the other side grows with the list.
public class UIGridModel {
	private IList data;
	private bool rowMajor;
	private int count;

	public UIGridModel(IList data, bool rowMajor = false, int count = 1) {
		this.data = data;
		this.rowMajor = rowMajor;
		this.count = count;
	}

	public int Count {
		get { return data == null ? 0 : data.Count; }
	}

	private int GetLineCount() {
		return (Count + count - 1) / count;
	}

	public int GetRowCount() {
		return rowMajor ? GetLineCount() : count;
	}

	public int GetColumnCount() {
		return rowMajor ? count : GetLineCount();
	}

	// The list index of a cell
	public int GetIndex(int row, int col) {
		return rowMajor ? row * count + col : col * count + row;
	}

	public int GetRow(int index) {
		return rowMajor ? index / count : index % count;
	}

	public int GetColumn(int index) {
		return rowMajor ? index % count : index / count;
	}

	public object GetValue(int row, int col) {
		int index = GetIndex(row, col);
		if (row < 0 || col < 0 || index >= Count)
			return null;
		return data[index];
	}
}
