/*
 * Stores tile groups in a ScriptableObject. Save turns the live TileToolGroupInfo and
 * TileToolCacheInfo lists into serializable twins that keep Transform instance IDs in place of
 * object references. Load walks the hierarchy under a root to turn those IDs back into objects.
 * Save appends to tileGroupList without clearing it. Load clears the target list first and returns
 * false at the first ID it cannot resolve, leaving whatever it had already rebuilt.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class TileToolCacheInfoSave {
    [SerializeField]
    public int worldObjID;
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

    public TileToolCacheInfoSave(GameObject worldObj,Vector3 pos, Vector3 size
            ,float width,float height, TileType tileType) {
        // Empty tiles store -1 and never touch worldObj, so a null worldObj is allowed only for
        // Empty. The ID comes from the Transform, which matches what FindMatchTransform compares
        // against.
        worldObjID = tileType == TileType.Empty ? -1 : worldObj.transform.GetInstanceID();
        this.pos = pos;
        this.size = size;
        this.width = width;
        this.height = height;
        this.tileType = tileType;
    }
}

[System.Serializable]
public class TileToolGroupInfoSave {
    [SerializeField]
    public int parentID;
    [SerializeField]
    public string name;
    [SerializeField]
    public TileType tileType;
    [SerializeField]
    public float width;
    [SerializeField]
    public Vector3 position;
    [SerializeField]
    public List<TileToolCacheInfoSave> cacheList = new List<TileToolCacheInfoSave>();

    public TileToolGroupInfoSave(string name, Transform parentTrans, Vector3 position, TileType tileType,float width) {

        this.name = name;
        // parentTrans must be non-null. Its Transform instance ID is what LoadFloor later searches
        // for under the root.
        this.parentID = parentTrans.GetInstanceID();
        this.position = position;
        this.tileType = tileType;
        this.width = width;
    }

   
}


public class TileEditorData : ScriptableObject {


    public List<TileToolGroupInfoSave> tileGroupList = new List<TileToolGroupInfoSave>();
    

    /// <summary>
    /// Searches trans and all its descendants depth first and returns the first Transform whose
    /// instance ID matches, or null if none does.
    /// </summary>
    private Transform FindMatchTransform(Transform trans, int instanceID) {

        if(trans.GetInstanceID() == instanceID) {
            return trans;
        }

        foreach(Transform c in trans) {

            Transform t = FindMatchTransform(c, instanceID);

            // Unity's implicit bool conversion treats both null and destroyed objects as false.
            if(t) {
                return t;
            }
        }
        return null;
       
    }

    private void SaveFloor(List<TileToolGroupInfo> tileGroupList0) {

        foreach (TileToolGroupInfo tgi in tileGroupList0) {

            TileToolGroupInfoSave info = new TileToolGroupInfoSave(tgi.name,tgi.parentTrans,tgi.position,tgi.tileType,tgi.width);
                
            foreach (TileToolCacheInfo tci in tgi.cacheList) {

                info.cacheList.Add(new TileToolCacheInfoSave(tci.worldObj, tci.pos, tci.size, tci.width, tci.height, tci.tileType));
            }

            // Nothing clears tileGroupList beforehand, so calling Save twice stores every group
            // twice.
            tileGroupList.Add(info);

        }

    }

    public void Save(List<TileToolGroupInfo> tileGroupList0) {
        SaveFloor(tileGroupList0);
    }

    private bool LoadFloor(List<TileToolGroupInfo> tileGroupList0, Transform root) {

        // The list is cleared before the loop, so after a false return it keeps the groups added
        // up to the failure.
        tileGroupList0.Clear();

        foreach (TileToolGroupInfoSave tg in tileGroupList) {

            Transform parentTrans = FindMatchTransform(root, tg.parentID);

            // Empty groups are added even when their parent was not found, and their cacheList
            // entries are not restored.
            if(tg.tileType == TileType.Empty) {
                TileToolGroupInfo info = new TileToolGroupInfo(tg.name, parentTrans, tg.position, tg.tileType, tg.width);
                tileGroupList0.Add(info);
                continue;
            }else if (parentTrans) {

                TileToolGroupInfo info = new TileToolGroupInfo(tg.name, parentTrans, tg.position, tg.tileType, tg.width);
                tileGroupList0.Add(info);

                foreach (TileToolCacheInfoSave tc in tg.cacheList) {

                    if (tc.tileType == TileType.Empty) {
                        // Empty cache entries get a null worldObj, mirroring the -1 written when
                        // they were saved.
                        TileToolCacheInfo c = new TileToolCacheInfo(null, tc.pos, tc.size, tc.width, tc.height, tc.tileType);
                        info.cacheList.Add(c);
                    } else {

                        Transform trans = FindMatchTransform(root, tc.worldObjID);

                        if (trans) {
                            TileToolCacheInfo c = new TileToolCacheInfo(trans.gameObject, tc.pos, tc.size, tc.width, tc.height, tc.tileType);
                            info.cacheList.Add(c);
                        } else {
                            // A single unresolved tile ends the whole load. Its group stays in the
                            // list with only the tiles restored before it.
                            return false;
                        }
                    }

                }

            } else {
                 // A non-Empty group whose parent Transform is no longer under root also fails the
                 // load.
                 return false;
            }

          
        }

         return true;
    }

    public bool Load(List<TileToolGroupInfo> tileGroupList0, Transform root) {
       
        // Load returns LoadFloor's result unchanged on both paths.
        bool ret = LoadFloor(tileGroupList0, root);

        if (!ret) {
            return ret;
        }

        return ret;
    }

 
}
