using UnityEngine;
using System.Collections;
using System.IO;

public class DownLoadLancher : MonoBehaviour
{
    string SAVE_BASE_URL;

    void Awake()
    {
        SAVE_BASE_URL = Application.persistentDataPath + "/";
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
        FileStream sourceStream = new FileStream(SAVE_BASE_URL + file, FileMode.Create);
        sourceStream.Seek(0, SeekOrigin.Begin);
        sourceStream.Write(byteData, 0, byteData.Length);
        sourceStream.Close();
    }
}
