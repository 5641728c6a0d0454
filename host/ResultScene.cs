// The MainGame_Result scene's objects: GameResultPanel with its number counters and labels, the result popup (its
// OK hides it), the rank, level-up, timeline, show-off, guest login and level-7 reward popups (hidden until queued),
// the animations it plays, and the LoadGameLevel (beside it, shown as it hides) that goes on to LoadingLobby; the scene's sound, web packets,
// network spinner and message popup. Missing art stays blank.
using UnityEngine;

public static partial class Scenes
{
	static void MainGameResult()
	{
		Make("GameSound", null).AddComponent<GameSoundBehaviour>();
		Network();
		Message();
		GameResultPanel result = Make("GameResultPanel", null).AddComponent<GameResultPanel>();
		Transform t = result.transform;
		result.score = ResultCounter("Score", t);
		result.levelBonus = ResultCounter("LevelBonus", t);
		result.coin = ResultCounter("Coin", t);
		result.exp = ResultCounter("Exp", t);
		result.CharacterBonus = ResultCounter("CharacterBonus", t);
		result.HitBonus = ResultCounter("HitBonus", t);
		result.levelBonusPercent = Child<UILabel>("LevelBonusPercent", t);
		result.coinBonusPercent = Child<UILabel>("CoinBonusPercent", t);
		result.expBonusPercent = Child<UILabel>("ExpBonusPercent", t);
		result.charBonusPercent = Child<UILabel>("CharBonusPercent", t);
		result.thumbnail = Child<GameObjectSwitch>("Thumbnail", t);
		Child<UITexture>("Texture", result.thumbnail.transform);
		result.eventDesc = Child<UILabel>("EventDesc", t);
		result.retryButton = Make("Retry", t);
		result.newRecord = Make("NewRecord", t);
		result.newRecordAnim = ResultAnim(result.newRecord, "NewRecord");
		result.level = Child<UILabel>("Level", t);
		result.bestScoreGroup = Make("BestScoreGroup", t);
		result.BestScore = Child<UILabel>("BestScore", result.bestScoreGroup.transform);
		result.ExpEventBonusGroup = Make("ExpEventBonus", t);
		result.ExpEventBonusGroup.SetActive(false);
		result.ExpBonusLabel = Child<UILabel>("Label", result.ExpEventBonusGroup.transform);
		result.CoinEventBonusGroup = Make("CoinEventBonus", t);
		result.CoinEventBonusGroup.SetActive(false);
		result.CoinBonusLabel = Child<UILabel>("Label", result.CoinEventBonusGroup.transform);
		result.CoinX2 = Make("CoinX2", t);
		result.ExpX2 = Make("ExpX2", t);
		result.anim_gameover = ResultAnim(Make("GameOver", t), "InGame_GameOver");

		result.resultPopup = Panel<PopupBehaviour>("ResultPopup", t);
		result.levelUpPopup = Panel<AccountLevelUpPopup>("LevelUpPopup", t);
		result.levelUpPopup.level = Child<UILabel>("Level", result.levelUpPopup.transform);
		result.level7RewardPopup = Panel<PopupBehaviour>("Level7RewardPopup", t);
		RankPopup rank = Panel<RankPopup>("RankPopup", t);
		rank.upRanker = Child<UserRankingCell>("UpRanker", rank.transform);
		rank.downRanker = Child<UserRankingCell>("DownRanker", rank.transform);
		foreach (UserRankingCell cell in new[] { rank.upRanker, rank.downRanker })
		{
			RankCell(cell);
			ResultAnim(cell.gameObject, "RankChange");
		}
		rank.message = Child<UISysFontLabel>("Message", rank.transform);
		result.rankPopup = rank;
		TimelinePopup timeline = Panel<TimelinePopup>("TimelinePopup", t);
		timeline.scoreBonus = Child<UILabel>("ScoreBonus", timeline.transform);
		timeline.coinBonus = Child<UILabel>("CoinBonus", timeline.transform);
		timeline.rubyBonus = Child<UILabel>("RubyBonus", timeline.transform);
		timeline.energyBonus = Child<UILabel>("EnergyBonus", timeline.transform);
		result.timelinePopup = timeline;
		result.showOffPopup = Panel<PopupBehaviour>("ShowOffPopup", t);
		result.guestLoginPopup = Panel<GuestLoginPopup>("GuestLoginPopup", t);

		LoadGameLevel load = Panel<LoadGameLevel>("LoadGameLevel", Make("Loading", null).transform);
		load.sceneName = Scene.LoadingLobby.ToString();
		load.loadingGroup = Make("LoadingGroup", load.transform);
		load.tip = Make("Tip", load.transform);
		load.popupBg = Make("PopupBg", load.transform);
		load.labelTip = Child<UISysFontLabel>("LabelTip", load.tip.transform);
		result.loadGameLevel = load.gameObject;
		Activate();
	}

	// A number counter and the label it shows on
	static NumberCounter ResultCounter(string name, Transform parent)
	{
		NumberCounter counter = Child<NumberCounter>(name, parent);
		counter.gameObject.AddComponent<UILabel>();
		return counter;
	}

	// The object's Animation and its one clip, a second long
	static Animation ResultAnim(GameObject go, string clip)
	{
		Animation anim = go.AddComponent<Animation>();
		anim.clip = new AnimationClip { name = clip, length = 1f };
		return anim;
	}
}
