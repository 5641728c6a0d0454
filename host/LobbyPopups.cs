// The Lobby's popups of the mailbox, invitations, gift box, settings, member info, promotions and missions: the
// references their scripts read, built as host/LobbyScene.cs builds the rest (blank art), under the objects it made.
// Buttons that call another object's method carry a UIButtonMessage to it, as the scene's would.
using UnityEngine;

public static partial class Scenes
{
	static void LobbyPopups(Transform ui, Transform popups, ToolBar toolbar)
	{
		toolbar.missionPopup.rewardPopup = Reward(toolbar.missionPopup.transform);
		toolbar.giftBoxPopup.rewardPopup = Reward(toolbar.giftBoxPopup.transform);
		MessageBox(ui.Find("MessageBoxPopup").GetComponent<MessageBox>());

		RankingPanel ranking = ui.Find("RankingPanel").GetComponent<RankingPanel>();
		ranking.invitePopup = Invite(popups, toolbar);
		PromotionPopup promotion = Panel<PromotionPopup>("PromotionPopup", popups);
		promotion.promotionUrl = Child<UITexture>("Banner", promotion.transform);
		promotion.body = Make("Body", promotion.transform);
		promotion.toggle = Child<UIToggle>("DontShow", promotion.transform);
		promotion.toggle.eventReceiver = promotion.gameObject;
		ranking.promotionPopup = promotion;

		// the settings, opened by the tool bar's button as NGUI's UIButtonActivate (no script opens them)
		ConfigPopup config = Panel<ConfigPopup>("ConfigPopup", popups);
		Make("Settings", toolbar.transform).AddComponent<UIButtonActivate>().target = config.gameObject;
		Transform t = config.transform;
		config.sfx = Child<GameObjectSwitch>("Sfx", t);
		config.bgm = Child<GameObjectSwitch>("Bgm", t);
		config.message = Child<GameObjectSwitch>("Message", t);
		config.push = Child<GameObjectSwitch>("Push", t);
		config.highSpec = Child<GameObjectSwitch>("HighSpec", t);
		config.purchaseInfoPopup = Child<Popup>("PurchaseInfo", t);
		config.purchaseInfoPopup.gameObject.SetActive(false);

		MemberInfoPopup member = Panel<MemberInfoPopup>("MemberInfoPopup", popups);
		t = member.transform;
		member.userName = Child<UILabel>("UserName", t);
		member.bestRecord = Child<UILabel>("BestRecord", t);
		member.support = Child<UILabel>("Support", t);
		member.grade = Child<UISprite>("Grade", t);
		member.level = Child<UILabel>("Level", t);
		member.charName = Child<UILabel>("CharName", t);
		member.charProfile = Child<UISprite>("CharProfile", t);
	}

	// The mailbox's cells (a message, its reward, the accept button) and its accept and accept-all popups
	static void MessageBox(MessageBox box)
	{
		box.grid.cellPrefab = Prefab<MessageBoxCell>("MessageCell", cell =>
		{
			Transform t = cell.transform;
			cell.pic = Child<UITexture>("Pic", t);
			cell.defaultPic = new Texture2D(1, 1);
			cell.adminPic = new Texture2D(1, 1);
			cell.message = Child<UISysFontLabel>("Message", t);
			cell.buttonMethod = Child<common.util.MethodCall>("Accept", t);
			Button(cell.buttonMethod.gameObject, box.gameObject, "OnClickAccept").method = cell.buttonMethod;
			cell.button = cell.gameObject.AddComponent<GameObjectSwitch>();
			cell.button.on = new GameObject[] { cell.buttonMethod.gameObject };
			cell.reward_group_1 = Make("Reward1", t);
			cell.reward_image_1 = Child<UISprite>("Image", cell.reward_group_1.transform);
			cell.reward_label_1 = Child<UILabel>("Label", cell.reward_group_1.transform);
			cell.reward_group_2 = Make("Reward2", t);
			cell.reward_image_2 = Child<UISprite>("Image", cell.reward_group_2.transform);
			cell.reward_label_2 = Child<UILabel>("Label", cell.reward_group_2.transform);
		});

		MessageBoxAcceptPopup accept = Panel<MessageBoxAcceptPopup>("AcceptPopup", box.transform);
		accept.pic = Child<UITexture>("Pic", accept.transform);
		accept.defaultPic = new Texture2D(1, 1);
		accept.message = Child<UISysFontLabel>("Message", accept.transform);
		// Yes: take the energy and send one back; No: take it only
		Button(Make("Yes", accept.transform), box.gameObject, "OnClickYes");
		Button(accept.transform.Find("Yes").gameObject, accept.gameObject, "OnClickOk");
		Button(Make("No", accept.transform), box.gameObject, "OnClickNo");
		Button(accept.transform.Find("No").gameObject, accept.gameObject, "OnClickCancel");
		box.acceptPopup = accept;

		MessageBoxAcceptAllPopup all = Panel<MessageBoxAcceptAllPopup>("AcceptAllPopup", box.transform);
		Button(Make("Ok", all.transform), all.gameObject, "OnClickAcceptAll");
		box.acceptAllPopup = all;
	}

	// The invitation popup: the LINE friends to invite (three a row), the invitation count's reward steps, the
	// page buttons, and the confirm and done popups each friend's cell opens
	static InviteFriendPopup Invite(Transform popups, ToolBar toolbar)
	{
		InviteFriendPopup invite = Panel<InviteFriendPopup>("InviteFriendPopup", popups);
		Transform t = invite.transform;
		invite.toolbar = toolbar;
		invite.targetPanel = Child<UIDraggablePanel>("Friends", t);
		invite.friendsGrid = Child<UIGridLayout>("Grid", invite.targetPanel.transform);
		invite.noList = Make("NoList", t);
		invite.inviteCount = Child<UILabel>("InviteCount", t);
		invite.rewardGrid = Child<UIGridLayout>("Rewards", t);
		for (int i = 0; i < 4; i++)
			Make("Checked", Make("Reward" + i, invite.rewardGrid.transform).transform);
		invite.prevBtnBack = Child<UISprite>("PrevBack", t);
		invite.prevBtnTextImg = Child<UISprite>("PrevText", t);
		invite.prevCollider = Child<BoxCollider>("Prev", t);
		invite.nextBtnBack = Child<UISprite>("NextBack", t);
		invite.nextBtnTextImg = Child<UISprite>("NextText", t);
		invite.nextCollider = Child<BoxCollider>("Next", t);
		invite.buttonObj = Make("PageButtons", t);

		PopupBehaviour confirm = Panel<PopupBehaviour>("ConfirmInvite", t);
		PopupBehaviour done = Panel<PopupBehaviour>("InviteDone", t);
		invite.friendsGrid.cellPrefab = Prefab<InviteFriendCell>("InviteCell", cell =>
		{
			cell.pic = Child<UITexture>("Pic", cell.transform);
			cell.defaultPic = Child<UITexture>("DefaultPic", cell.transform);
			cell.userName = Child<UISysFontLabel>("Name", cell.transform);
			cell.inviteButton = Child<common.util.MethodCall>("Invite", cell.transform);
			Button(cell.inviteButton.gameObject, cell.gameObject, "OnClickInvite").method = cell.inviteButton;
			cell.buttonSwitch = cell.gameObject.AddComponent<GameObjectSwitch>();
			cell.buttonSwitch.on = new GameObject[] { cell.inviteButton.gameObject };
			cell.mainPopup = invite;
			cell.invitePopup = confirm;
			cell.completePopup = done;
		});
		return invite;
	}

	// The popups a reward is shown in (ruby, coin, pet, booster, coin summon ticket): the missions', the gift box's,
	// the pet store's and the tutorial's
	static RewardPopup Reward(Transform parent)
	{
		RewardPopup reward = Child<RewardPopup>("RewardPopup", parent);
		Transform t = reward.transform;
		reward.rubyRewardPopup = Panel<PopupBehaviour>("RubyReward", t);
		reward.coinRewardPopup = Panel<PopupBehaviour>("CoinReward", t);
		reward.boosterPopup = Panel<PopupBehaviour>("BoosterReward", t);
		reward.boosterPopup.sprite = Child<UISprite>("Icon", reward.boosterPopup.transform);
		reward.coinSummonPopup = Panel<PopupBehaviour>("CoinSummonReward", t);
		GachaPetPopup pet = Panel<GachaPetPopup>("GachaPetPopup", t);
		pet.thumbnail = Child<UITexture>("Thumbnail", pet.transform);
		pet.grade = Child<UISprite>("Grade", pet.transform);
		pet.petName = Child<UISysFontLabel>("Name", pet.transform);
		pet.petSkill = Child<UISysFontLabel>("Skill", pet.transform);
		pet.petLevel = Child<UILabel>("Level", pet.transform);
		pet.newTag = Child<UISprite>("NewTag", pet.transform);
		pet.bgParticle = Effect("BgParticle", pet.transform, false);
		reward.gachaPetPopup = pet;
		return reward;
	}

	// A button sending its click to target's method
	static UIButtonMessage Button(GameObject button, GameObject target, string functionName)
	{
		UIButtonMessage message = button.AddComponent<UIButtonMessage>();
		message.target = target;
		message.functionName = functionName;
		return message;
	}

	// A grid cell prefab, built once, inactive, with the cell's fields set by fill
	static GameObject Prefab<TCell>(string name, System.Action<TCell> fill) where TCell : UIGridCell
	{
		GameObject prefab = new GameObject(name);
		prefab.SetActive(false);
		fill(prefab.AddComponent<TCell>());
		return prefab;
	}
}
