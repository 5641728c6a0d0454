/*
 * Component describing one tile: its group ID, its object type and size, and a snapshot of its
 * position, local position, scale, rotation and parent.
 */
using UnityEngine;

public class TileInfo : MonoBehaviour {
    
    [SerializeField]
    public int tileGroupID;
    [SerializeField]
    public BaseObject.Obj_Type tileType;
    [SerializeField]
    public int tileSize = 0;

    public Vector3 position;
    public Vector3 localPos;
    public Vector3 localScale;
    public Quaternion rotation;
    public Transform parent;
}
