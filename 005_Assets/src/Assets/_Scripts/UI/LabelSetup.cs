/*
 * Sets the label once at Start from MessagePool, using messageId with paramId.
 */
using UnityEngine;

public class LabelSetup : MonoBehaviour {

    public UISysFontLabel label;
    public string messageId;
    public string paramId;

    void Start()
    {
        label.text = MessagePool.GetRecursive(messageId, paramId);
    }
}
