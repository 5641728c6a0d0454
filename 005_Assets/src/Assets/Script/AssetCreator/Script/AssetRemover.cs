/*
 * Holds a serialized, inspector-editable list of Unity objects and nothing else.
 */
using UnityEngine;

using System.Collections.Generic;

public class AssetRemover : MonoBehaviour
{
    [SerializeField]
    public List<UnityEngine.Object> folderList = new List<Object>();
}
