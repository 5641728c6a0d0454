/*
 * Component with a TileLoader reference and a static helper that picks a file path not yet on
 * disk.
 */
using UnityEngine;
using System.IO;
using common.util;

public class MapExporter : MonoBehaviour
{
    [SerializeField]
    public TileLoader tileLoader;

    public static string GetUniquePath(string path, string extension)
    {
        string ret = path;
        int count = 0;
        // Each pass appends the counter to the current stem, so suffixes pile up: if a.map exists
        // it tries a0.map, then a01.map, then a012.map; extension is appended as given, so it
        // needs its dot.
        while (File.Exists(ret))
        {
            string fileName = Path.GetFileNameWithoutExtension(ret);
            ret = StringUtil.CombinePath(Path.GetDirectoryName(ret), fileName + count + extension);
            Debug.Log(ret);
            count++;
        }

        return ret;
    }
}
