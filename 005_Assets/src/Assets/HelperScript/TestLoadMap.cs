/*
 * Test harness whose three on-screen buttons load scenes by name. Start unloads unused assets and
 * forces a garbage collection.
 */
using UnityEngine;
using common.asset;

public class TestLoadMap : MonoBehaviour {

    void Start() {
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
    }

    void OnGUI() {
        // The labels do not match the scenes: Scene0 loads test1 and Scene2 loads test0.
        if (GUI.Button(new Rect(5, 0, 300, 230), "Scene0")) {
            Application.LoadLevel("test1");
        }
        if (GUI.Button(new Rect(5, 300, 300, 230), "Scene1")) {
            Application.LoadLevel("test2");
        }
        if (GUI.Button(new Rect(5, 600, 300, 230), "Scene2")) {
            Application.LoadLevel("test0");
        }
    }
    
}
