/*
 * Fills one row of a ranking list from the RankingData handed to SetCell. The row shows the rank
 * badge or number, the name, the score, the avatar, the character thumbnail, the heart-sending
 * buttons and the profile message. The data is kept in rankingData so OnClickSendEnergy can pass
 * the same entry to the energy popup later. Writing a message runs OnClickWriteMessage, then
 * SendProfileMessage, then Res_ProfileMessage, which copies the accepted text into the cached own
 * ranking. OnDisable puts the default avatar back, so a re-enabled cell does not briefly show the
 * last loaded picture.
 */
using common.util;
using JsonFx.Json;
using DaldaRo;
using UnityEngine;

public class UserRankingCell : UIGridCell
{
	public UILabel rankLabel;

	public UISprite rankTag;

	public UITexture profilePic;

	public UITexture charThumbnail;

	public UISysFontLabel userName;

	public UILabel score;

	public UISysFontLabel[] message;

	public UIInput messageInput;

	public GameObject sendButton;

	public GameObject sendBlocked;

	public GameObject sent;

	public EnergySendPopup sendPopup;

	public GameObjectSwitch mineSwitch;

	private RankingData rankingData;

	public Texture defaultTex;

	public Texture guestConyPic;

	public Texture guestBrownPic;

	public Texture guestMyPic;

	public bool isWeeklyRankResult;

	public override void SetCell(object val, string color)
	{
		// val must be a RankingData, because every following step reads its fields.
		rankingData = (val as RankingData);
		SetRankTag(rankingData);
		SetId(rankingData);
		if (mineSwitch != null)
		{
			mineSwitch.Set(rankingData.id == UserAccount.memberNo);
		}
		// The player's own row gets a darker score colour, and everyone else's row gets the
		// brighter one.
		if (rankingData.id == UserAccount.memberNo)
		{
			score.color = new Color(0.5f, 0.1f, 0f);
		}
		else
		{
			score.color = new Color(0.9f, 0.25f, 0.1f);
		}
	}

	private void OnDisable()
	{
		profilePic.mainTexture = defaultTex;
	}

	private void SetId(RankingData cellData)
	{
		// A profile name, when there is one, wins over the plain ranking name.
		userName.text = ((cellData.profile == null) ? cellData.name : cellData.profile.name);
		// Only a score of exactly zero shows "NO SCORE". Any other score is truncated to an int,
		// so 1234.9 displays as 1234.
		if (cellData.maxPoint == 0.0)
		{
			score.text = "NO SCORE";
		}
		else
		{
			score.currency = (int)cellData.maxPoint;
		}
		// Three marker values pick bundled guest pictures. Any other value is treated as a URL and
		// queued on the patcher, with defaultTex as the fallback texture.
		if (cellData.imageURL == "GUEST_MYSELF")
		{
			profilePic.mainTexture = guestMyPic;
		}
		else if (cellData.imageURL == "GUEST_FRIEND_CONY")
		{
			profilePic.mainTexture = guestConyPic;
		}
		else if (cellData.imageURL == "GUEST_FRIEND_BROWN")
		{
			profilePic.mainTexture = guestBrownPic;
		}
		else
		{
			PatchManager.GetInstance().patcher.AddLoadTexture(new Patcher.LoadTextureInfo(cellData.imageURL, string.Empty, profilePic, defaultTex));
		}
		// The thumbnail uses the first item of characterItemList. It is hidden when there is no
		// profile, the list is empty, or the id has no CharInfo.
		if (cellData.profile != null && cellData.profile.characterItemList != null && cellData.profile.characterItemList.Count > 0)
		{
			CharInfo charInfo = GameData.GetCharInfo((ITEM_ID)cellData.profile.characterItemList[0].itemId);
			if (charInfo != null)
			{
				charThumbnail.enabled = true;
				charThumbnail.mainTexture = (Resources.Load(charInfo.GetSmallThumbnailPath()) as Texture);
			}
			else
			{
				charThumbnail.enabled = false;
			}
		}
		else
		{
			charThumbnail.enabled = false;
		}
		// Only some layouts have send controls, and sendBlocked and sent are used whenever
		// sendButton is assigned.
		if (sendButton != null)
		{
			// When sending is possible, canHeart decides whether the send button or the "sent"
			// marker is shown, never both. Without a profile or permission, the row shows the
			// blocked state.
			if (cellData.profile != null && cellData.profile.sendPossible)
			{
				sendButton.SetActive(cellData.canHeart);
				sendBlocked.SetActive(false);
				sent.SetActive(!cellData.canHeart);
			}
			else
			{
				SetBlocked();
			}
		}
		string profileMessage = (cellData.profile == null) ? null : cellData.profile.msg;
		foreach (UISysFontLabel label in message)
		{
			SetProfilMessage(label, profileMessage, cellData.id == UserAccount.memberNo);
		}
	}

	private void SetProfilMessage(UISysFontLabel label, string profileMessage, bool isMine)
	{
		if (string.IsNullOrEmpty(profileMessage))
		{
			// An empty message becomes a prompt on the player's own row. On other rows it becomes
			// "..." in debug builds and blank otherwise.
			label.text = ((!isMine) ? ((!Build.isDebugBuild) ? string.Empty : "...") : "Write something!");
		}
		else
		{
			label.text = profileMessage;
		}
	}

	private void SetBlocked()
	{
		sendButton.SetActive(false);
		sendBlocked.SetActive(true);
		sent.SetActive(false);
	}

	/// <summary>
	/// Weekly result rows only set the number and leave visibility alone. With a tag sprite, any
	/// rank up to 3 uses a sprite: rank 2 becomes "rank_2", while rank 4 shows the numeric label
	/// instead.
	/// </summary>
	private void SetRankTag(RankingData cellData)
	{
		if (isWeeklyRankResult)
		{
			rankLabel.currency = cellData.rank;
		}
		else if (rankTag != null)
		{
			if (cellData.rank <= 3)
			{
				rankLabel.enabled = false;
				rankTag.enabled = true;
				rankTag.spriteName = "rank_" + cellData.rank;
			}
			else
			{
				rankLabel.enabled = true;
				rankLabel.currency = cellData.rank;
				rankTag.enabled = false;
			}
		}
		else if (rankLabel != null)
		{
			rankLabel.enabled = true;
			rankLabel.currency = cellData.rank;
		}
	}

	private void OnClickWriteMessage()
	{
		if (Build.isEditor)
		{
			// In the editor a fixed text is sent straight away, with no keyboard input.
			SendProfileMessage("aaaa");
		}
		else if (messageInput != null)
		{
			// The submit handler is set again on each click, then the input is enabled and focused
			// to open typing.
			messageInput.onSubmit = SendProfileMessage;
			messageInput.enabled = true;
			messageInput.OnSelect(true);
		}
	}

	private void SendProfileMessage(string message)
	{
		// The label is updated right away, before the server answers.
		messageInput.sysFontLabel.text = message;
		WPProfileMessage.Request(message, Res_ProfileMessage);
	}

	private void Res_ProfileMessage(AsyncHttpCommand<ReqProfileMessage, ResProfileMessage> cmd)
	{
		// The cached own ranking message changes only when PreCheck accepts the response, and it
		// takes the text from the original request.
		if (WPProfileMessage.PreCheck(cmd, Res_ProfileMessage))
		{
			UserAccount.GetMyRanking().profile.msg = cmd.req.message;
		}
	}

	private void OnClickSendEnergy()
	{
		sendPopup.ShowPanel(rankingData);
	}
}
