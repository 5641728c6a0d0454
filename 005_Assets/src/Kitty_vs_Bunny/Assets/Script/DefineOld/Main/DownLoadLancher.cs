/*
 * Starts ten coroutines when the object starts. Each downloads one numbered file with WWW and,
 * once the download finishes, writes its bytes to a file of matching name under the persistent
 * data path.
 */
using UnityEngine;
using System.Collections;
using System.IO;

public class DownLoadLancher : MonoBehaviour
{
    string saveDirectory;

    void Awake()
    {
        // Awake runs before Start, so the directory is set before any download can call SaveFile.
        saveDirectory = Application.persistentDataPath + "/";
    }

    void Start()
    {
        for (int i = 0; i < 10; i++)
            StartCoroutine(Do("https://maps.example/files/map%20-%20" + i + ".dat", "map - " + i));
    }

    IEnumerator Do(string path,string name)
    {
        using (WWW www = new WWW(path))
        {
            yield return www;
            SaveFile(www.bytes, name);
        }
    }

    public void SaveFile(byte[] byteData, string file)
    {
        // FileMode.Create overwrites any existing file of the same name.
        FileStream outputStream = new FileStream(saveDirectory + file, FileMode.Create);
        outputStream.Seek(0, SeekOrigin.Begin);
        outputStream.Write(byteData, 0, byteData.Length);
        outputStream.Close();
    }
}
