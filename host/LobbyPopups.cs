// The Lobby's popups of the mailbox, invitations, gift box, settings, member info, promotions and missions: the
// references their scripts read, built as host/LobbyScene.cs builds the rest (blank art), under the objects it made.
using UnityEngine;

public static partial class Scenes
{
	static void LobbyPopups(Transform ui, Transform popups)
	{
		MissionPopup missions = popups.Find("MissionPopup").GetComponent<MissionPopup>();
		missions.rewardPopup = Reward(missions.transform);
	}

	// The popups a reward is shown in (ruby, coin, pet, booster, coin summon ticket)
	static RewardPopup Reward(Transform parent)
	{
		RewardPopup reward = Child<RewardPopup>("RewardPopup", parent);
		Transform t = reward.transform;
		reward.rubyRewardPopup = Panel<PopupBehaviour>("Ruby", t);
		reward.coinRewardPopup = Panel<PopupBehaviour>("Coin", t);
		reward.boosterPopup = Panel<PopupBehaviour>("Booster", t);
		reward.boosterPopup.sprite = Child<UISprite>("Sprite", reward.boosterPopup.transform);
		reward.coinSummonPopup = Panel<PopupBehaviour>("CoinSummon", t);
		GachaPetPopup pet = Panel<GachaPetPopup>("Pet", t);
		pet.thumbnail = Child<UITexture>("Thumbnail", pet.transform);
		pet.grade = Child<UISprite>("Grade", pet.transform);
		pet.petName = Child<UISysFontLabel>("Name", pet.transform);
		pet.petSkill = Child<UISysFontLabel>("Skill", pet.transform);
		pet.petLevel = Child<UILabel>("Level", pet.transform);
		pet.newTag = Child<UISprite>("New", pet.transform);
		pet.bgParticle = Child<ParticleEffect>("Particle", pet.transform);
		pet.bgParticle.particleSystem = new ParticleSystem[0];
		reward.gachaPetPopup = pet;
		return reward;
	}
}
