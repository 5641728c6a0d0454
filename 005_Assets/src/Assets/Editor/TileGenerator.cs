/*
 * Holds editor data for a tile and obstruction tool. TileToolCacheInfo is one placed tile, and
 * TileToolGroupInfo is a row of tiles whose Reposition lays their objects side by side along x.
 * TileGenerator is an edit-mode component that holds the grid dimensions, the tile groups, the
 * obstruction settings and a GridSelectionInspector. RenderLine builds one mesh from the grid
 * lines and two selected cells. Clear resets the floor state and ClearObstruction resets the
 * obstruction state; ClearEditor runs both.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using common.asset;

[System.Serializable]
public class TileToolCacheInfo {
    [SerializeField]
    public GameObject worldObj;
    [SerializeField]
    public Vector3 pos;
    [SerializeField]
    public Vector3 size;
    [SerializeField]
    public float width;
    [SerializeField]
    public float height;
    [SerializeField]
    public TileType tileType;

	public TileToolCacheInfo(GameObject worldObj,Vector3 pos, Vector3 size
            ,float width,float height, TileType tileType) {
		this.worldObj = worldObj;
        this.pos = pos;
        this.size = size;
        this.width = width;
        this.height = height;
        this.tileType = tileType;
	}
}

[System.Serializable]
public class TileToolGroupInfo {  
    [SerializeField]
    public Transform parentTrans;
    [SerializeField]
    public string name;
    [SerializeField]
    public TileType tileType;
    [SerializeField]
    public float width;
    [SerializeField]
    public Vector3 position;
    [SerializeField]
    public List<TileToolCacheInfo> cacheList = new List<TileToolCacheInfo>();
	
	public TileToolGroupInfo(string name, Transform parentTrans, Vector3 position, TileType tileType,float width) {
        
		this.name = name;
		this.parentTrans = parentTrans;
		this.position = position;
		this.tileType = tileType;
        this.width = width;
	}
    
    /// <summary>
    /// Returns the next free slot, assuming every tile in the group has this group's width. For
    /// example, position (0,0,0) with width 2 and 3 tiles gives (6,0,0).
    /// </summary>
    public Vector3 GetPosition() {
        return position + Vector3.right * width * cacheList.Count;
    }
    public int Count {
        get {
            return cacheList.Count;
        }
    }
    /// <summary>
    /// Each tile's center goes at a running total of the widths before it plus half its own width.
    /// For example, widths 2 and 4 give centers at x=1 and x=4. Only world x is set, always
    /// starting from 0 whatever the group position. Tiles with a null worldObj still advance the
    /// total and so leave a gap.
    /// </summary>
    public void Reposition() {
        float toalPos = 0;
        for (int i = 0; i < cacheList.Count; i++) {
            TileToolCacheInfo cacheInfo = cacheList[i];
			float halfWidth = cacheInfo.width/2;
            toalPos += halfWidth;
            
            if (cacheInfo.worldObj != null) {
                Vector3 _t = cacheInfo.worldObj.transform.position;
                _t.x = toalPos;
                cacheInfo.worldObj.transform.position = _t;
            }

			toalPos += halfWidth;
        }
    }
}

[ExecuteInEditMode]
public class TileGenerator : MonoBehaviour {
    [SerializeField]
	public int gridHCount = 0;
    [SerializeField]
	public int gridVCount = 0;

    [SerializeField]
    public int gridWidth = 0;
    [SerializeField]
    public int gridHeight = 0;
    [SerializeField]
	public int size = 0;
    [SerializeField]
    public float floorHeight = 0;
    [SerializeField]
    public int emptyFloorWidth = 0;

    [SerializeField]
	public AssetInfo assetInfo;
    [SerializeField]
    public GameObject root;

    [SerializeField]
    public GameObject obsRoot;

    [SerializeField]
    public bool foldFloor = false;
    [SerializeField]
    public bool foldObstruction = false;
    [SerializeField]
    public int obstructionSize = 0;

    [SerializeField]
    public int obstructionH = 0;
    [SerializeField]
    public int obstructionV = 0;

    [SerializeField]
	public AssetInfo defaultObsAsset;
    [SerializeField]
    public bool setDefaultSize = false;
    [SerializeField]
	public Vector2 defaultObstructionSize;

    public TileEditorData editorData;

    [SerializeField]
    public List<TileToolGroupInfo> tileGroupList = new List<TileToolGroupInfo>();

    [SerializeField]
    public GridSelectionInspector gridInspector;

    [SerializeField]
    public Vector3 selectedPosition;
    [SerializeField]
	public int obstructionMode = 0;



    [SerializeField]
	public int obsCoordX = 0;
	[SerializeField]
	public int obsCoordY = 0;
    [SerializeField]
	public List<GameObject> obstructionList = new List<GameObject>();
    
    [SerializeField]
    public AssetDB assetDB = null;
    [SerializeField]
    public int circleCount = 0;
    [SerializeField]
    public int radiousX = 0;
    [SerializeField]
    public int radiousY = 0;
    /// <summary>
    /// Unity serialization does not store Dictionary fields, so this map and obsTileGroupMap exist
    /// only in memory and start empty after a reload.
    /// </summary>
    [SerializeField]
    public Dictionary<int, int> obsOffsetMap = new Dictionary<int, int>();
    [SerializeField]
	public Vector2 obsSize;
    [SerializeField]
    public Dictionary<Transform, List<TileToolGroupInfo>> obsTileGroupMap = new Dictionary<Transform, List<TileToolGroupInfo>>();
   

    [SerializeField]
    public Vector3 circleValue;

    /// <summary>
    /// RenderLine writes to mesh and meshFilter, so both must be assigned before it runs.
    /// </summary>
    private MeshRenderer meshRenderer;
    private MeshFilter meshFilter;
    private Material mMaterual;
    private Texture2D texture;
    private Mesh mesh;

    /// <summary>
    /// Scratch buffers for RenderLine, which clears them at the start of each call.
    /// </summary>
    private List<Vector3> vertices = new List<Vector3>();
    private List<Vector2> uv = new List<Vector2>();
    private List<int> triangels = new List<int>();

    public void Clear() {
        size = 0;
        floorHeight = 0;
        emptyFloorWidth = 0;
        tileGroupList.Clear();
    }

    public void ClearEditor() {
        Clear();
        ClearObstruction();
    }

    /// <summary>
    /// Only the first call creates the inspector and stores the callback. While gridInspector
    /// exists, later callbacks are ignored.
    /// </summary>
    public void InitGridGUI(Action<int, Vector3> onClickMouse) {

        if (gridInspector == null) {
            gridInspector = new GridSelectionInspector();
            gridInspector.onClickMouse = onClickMouse;
        }
    }

    public void DrawGridGUI() {
    }

    /// <summary>
    /// Rebuilds the mesh from scratch. It holds two one-cell selection quads, then one quad of the
    /// given thickness for each of the gridHCount vertical lines and the gridVCount horizontal
    /// lines. Each quad has 4 vertices, 4 UVs and 2 triangles.
    /// </summary>
    private void RenderLine(float thickness) {
        vertices.Clear();
        uv.Clear();
        triangels.Clear();

        float totalWidth = gridHCount * gridWidth;
        float totalHeight = gridVCount * gridHeight;

        Vector3 center = Vector3.zero;
        Vector3 topRight = Vector3.zero;

        int t = 0;
        // selectedPosition is snapped to its cell's corner, which also overwrites the static gridX
        // and gridY. gridInspector.selectionPos is used as it is, so InitGridGUI must have run
        // first.
        AddSelection(vertices, uv, triangels, t, GridSelectionInspector.GetGridPosition0(selectedPosition, gridWidth, gridHeight));
        AddSelection(vertices, uv, triangels, t, gridInspector.selectionPos);

        for (int i = 0; i < gridHCount; i++) {
                float x = gridWidth * i;

                // A vertical line spans the full grid height and starts at x. For example,
                // gridWidth 10, i=2 and thickness 0.5 cover x 20 to 20.5. Lines are made only for
                // i below the count, so no line is drawn at x = totalWidth.
                vertices.Add(new Vector3(x, 0, 0));
                vertices.Add(new Vector3(x + thickness, 0, 0));
                vertices.Add(new Vector3(x + thickness, totalHeight, 0));
                vertices.Add(new Vector3(x, totalHeight, 0));

                uv.Add(new Vector2(0, 0));
                uv.Add(new Vector2(1, 0));
                uv.Add(new Vector2(1, 1));
                uv.Add(new Vector2(0, 1));

                t = i * 4;


                triangels.Add(2 + t);
                triangels.Add(1 + t);
                triangels.Add(0 + t);


                triangels.Add(3 + t);
                triangels.Add(2 + t);
                triangels.Add(0 + t);
                
        }

        for (int i = 0; i < gridVCount; i++) {
                float y = gridHeight * i;

                // A horizontal line spans the full grid width from y up to y + thickness.
                vertices.Add(new Vector3(0, y, 0));
                vertices.Add(new Vector3(totalWidth, y, 0));
                vertices.Add(new Vector3(totalWidth, y + thickness, 0));
                vertices.Add(new Vector3(0, y + thickness, 0));

                uv.Add(new Vector2(0, 0));
                uv.Add(new Vector2(1, 0));
                uv.Add(new Vector2(1, 1));
                uv.Add(new Vector2(0, 1));

                t = (gridHCount - 1 + i) * 4;


                triangels.Add(2 + t);
                triangels.Add(1 + t);
                triangels.Add(0 + t);


                triangels.Add(3 + t);
                triangels.Add(2 + t);
                triangels.Add(0 + t);


        }
       

        // Vertices are assigned before triangles so that the triangle indices refer to vertices
        // already present in the mesh.
        mesh.vertices = vertices.ToArray();
        mesh.uv = uv.ToArray();
        mesh.triangles = triangels.ToArray();
        mesh.RecalculateNormals();

        meshFilter.mesh = mesh;
    }

    /// <summary>
    /// Appends a quad the size of one cell, with its lower-left corner at pos. t is the vertex
    /// index that its triangle indices are offset from.
    /// </summary>
    public void AddSelection(List<Vector3> vertices, List<Vector2> uv, List<int> triangels, int t, Vector3 pos) {

        Vector3 offsetX = Vector3.right * gridWidth;
        Vector3 offsetY = Vector3.up * gridHeight;

        vertices.Add(pos);
        vertices.Add(pos + offsetX);
        vertices.Add(pos + offsetY + offsetX);
        vertices.Add(pos + offsetY);

        uv.Add(new Vector2(0, 0));
        uv.Add(new Vector2(1, 0));
        uv.Add(new Vector2(1, 1));
        uv.Add(new Vector2(0, 1));



        triangels.Add(2 + t);
        triangels.Add(1 + t);
        triangels.Add(0 + t);


        triangels.Add(3 + t);
        triangels.Add(2 + t);
        triangels.Add(0 + t);
    }

    /// <summary>
    /// Returns the world center of cell (obsCoordX, obsCoordY). For example, gridWidth 10 and
    /// obsCoordX 2 give x=25, and the 2f divisor keeps the half cell fractional for odd widths.
    /// </summary>
    public Vector3 GetCoordPosition() {
        Vector3 ret = Vector3.zero;
        float x = gridWidth * obsCoordX + gridWidth/2f;
        float y = gridHeight * obsCoordY + gridHeight/2f;
        ret.x = x;
        ret.y = y;
        return ret;
    }

    /// <summary>
    /// Resets only the obstruction bookkeeping. The objects that were in obstructionList stay in
    /// the scene, and defaultObsAsset and obsCoordX/Y are left unchanged.
    /// </summary>
    public void ClearObstruction() {
        obstructionList.Clear();
        obstructionH = 0;
        obstructionV = 0;
        obstructionSize = 0;

        obsOffsetMap.Clear();
        obsTileGroupMap.Clear();

        defaultObstructionSize = Vector2.zero;
    }

}
