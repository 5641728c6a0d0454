/*
 * Debug list of missions. Start destroys its own GameObject as soon as it runs. ToggleUI flips
 * visibility and, when showing, rebuilds the grid with one cell per mission title returned by
 * MissionManager.Evaluate.
 */
using System.Collections.Generic;

using UnityEngine;

public class MissionDebugger : MonoBehaviour {
    public GameObject ui;
    public UIGridLayout grid;
    
    void Start() {
        DestroyObject(gameObject);
    }

    public bool IsVisible() {
        return ui.activeSelf;
    }

    public void SetVisible( bool visible ) {
        ui.SetActive( visible );
    }
    
    public void ToggleUI() {
        ui.SetActive(!ui.activeSelf);
        if (!ui.activeSelf) {
            return;
        }
        List<UIButtonCellData> models = new List<UIButtonCellData>();
        foreach (Mission mission in MissionManager.Instance.Evaluate()) {
            models.Add(new UIButtonCellData(mission.info.Title, null, null, null, true));
        }
        grid.SetModel(new UIGridModel(models, true, 1));
    }
}
