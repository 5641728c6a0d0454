/*
 * Shows download progress as "(cur/total)" in a label and loads the Lobby scene when the download
 * count is reached.
 */
using UnityEngine;
using System.Text;

public class Intro : MonoBehaviour 
{
    public UILabel progressLabel;

	void Start () {
	}
	
	public void OnDownloadComplete(int cur, int total, float sizePercent)
    {
        StringBuilder stbd = new StringBuilder();
        stbd.Append("(");
        stbd.Append(cur);
        stbd.Append("/");
        stbd.Append(total);
        stbd.Append(")");
        progressLabel.text = stbd.ToString();

        // Only an exact match loads the scene: (3/3) loads the lobby, while (2/3) only updates the
        // label.
        if (cur == total)
        {
            Scene_Method.LoadScene(Scene.Lobby);
        }

    }
}
