/*
 * Caches its transform and UIPanel component in Init. ShowPanel and the click handlers for the
 * four character options and retry have empty bodies, so calling them changes nothing.
 */
using UnityEngine;
using common.util;

public class DummyPanelBehaviour : MonoBehaviour
{
    #region Variables

    private UIPanel uiPanel;
    private Transform t;

    #endregion Variables

    #region Methods

    public void Init()
    {
        t = transform;
        uiPanel = t.GetComponent<UIPanel>();
    }

    public void ShowPanel()
    {
    }

    private void OnClick_Brown()
    {
    }

    private void OnClick_Cony()
    {
    }

    private void OnClick_James()
    {
    }

    private void OnClick_Moon()
    {
    }

    private void OnClick_Retry()
    {
    }
    #endregion Methods
}
