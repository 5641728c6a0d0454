/*
 * Snaps positions to a grid of equal cells. GetGridPosition0 divides each coordinate by the cell
 * size, truncates it to a cell index and multiplies back to get the cell's corner. As a side
 * effect it stores those indices in the static gridX and gridY fields, which every caller shares.
 * GetGridPosition moves that corner to the cell's center. An instance carries a click callback and
 * a selection position for the code that uses it.
 */
using System;
using UnityEngine;

public class GridSelectionInspector {
	public Action<int, Vector3> onClickMouse;
	public Vector3 selectionPos;
	
	private static Vector3 GetGridPosition(Vector3 position, float width, float height) {

        Vector3 pos = GetGridPosition0(position, width, height);
        // The center adds half a cell to the corner and drops z. For example, a corner of (20,30)
        // with 10×10 cells gives (25,35,0).
        Vector3 posCenter = new Vector3(pos.x + width / 2f, pos.y + height / 2f, 0);
		return posCenter;
	}

    public static Vector3 GetGridPosition0(Vector3 position, float width, float height) {

        Vector3 p = position;
        // These fields are overwritten on every call, so they hold the indices of the most recent
        // call only. For example, x=25 with width 10 gives gridX=2 and a corner x of 20.
        gridX = GetGridCount(p.x, width);
        gridY = GetGridCount(p.y, height);
        Vector3 posGrid = new Vector3(gridX * width, gridY * height, 0f);
        return posGrid;
    }

    public static int gridX = 0;
    public static int gridY = 0;

	private static int GetGridCount(float total, float div) {
		// The int cast truncates toward zero, so 25/10 gives 2 and -5/10 gives 0.
		return (int)(total / div);
	}

    private static void DrawGrid(Vector3 point, int gridWidth, int gridHeight, int gridHCount, int gridVCount) {

        float lineWidth = gridWidth * gridHCount;
        float lineHeight = gridHeight * gridVCount;

        for (int i = 0; i < gridHCount; i++) {
            for (int j = 0; j < gridVCount; j++) {

                Vector3 beginH = Vector3.up * gridWidth * (float)i;
                Vector3 endH = beginH + Vector3.right * lineWidth;

                Debug.DrawLine(beginH, endH, Color.gray);


                Vector3 beginV = Vector3.right * gridHeight * (float)j;
                Vector3 endV = beginV + Vector3.up * lineHeight;

                Debug.DrawLine(beginV, endV, Color.gray);
            }
        }
    }
}
