/*
 * Confirmation popup for a social message. Set fills the title and body with the sender's name,
 * queues the sender's picture with defaultPic as the fallback and shows itself; disabling restores
 * defaultPic.
 */
using UnityEngine;

public class MessageBoxAcceptPopup : PopupBehaviour {

    public UITexture pic;
    public Texture defaultPic;
    public UISysFontLabel message;

    private Message msg;

    void OnDisable()
    {
        pic.mainTexture = defaultPic;
    }

    public void Set(Message msg)
    {
        this.msg = msg;

        labelObj.text = MessagePool.Get("Get energy", msg.name);
        message.text = MessagePool.Get("Send energy", msg.name);

        PatchManager.GetInstance().patcher.AddLoadTexture(new Patcher.LoadTextureInfo(msg.imageUrl, string.Empty, pic, defaultPic));

        SetVisible(true);
    }
}
