/*
 * Opens a prompt to send energy to a ranking entry. It shows the default thumbnail while the
 * entry's image loads, fills in the status and message text, and passes the entry as the first
 * button's call parameter.
 */
using UnityEngine;

public class EnergySendPopup : PopupBehaviour, TexListener
{
	public UITexture thumbnail;
	public UISysFontLabel sendStatus;
	public Texture defaultTex;
	
	private RankingData rankData;
	
	public void ShowPanel(RankingData rankData)
	{
		this.rankData = rankData;
		
		thumbnail.mainTexture = defaultTex;
		PatchManager.GetInstance().patcher.LoadTexture(rankData.imageURL, string.Empty, thumbnail, false, false, this);
		sendStatus.text = MessagePool.Get("FriendPoint status", new object[]{1});
		ShowMessage(MessagePool.Get("Send energy", new object[]{rankData.name}));
		popup.methodCall[0].methodParam = rankData;
	}
	
	public void OnTextureLoaded(UITexture tex, int width, int height)
	{
		thumbnail.enabled = false;
		thumbnail.enabled = true;
	}
}
