// The MainGame scene's objects: InitGame with the GameManager (runner, pet, tile loader with a few made-up map
// sections, effect pool, the transporters it finds by name) and the RaceManager (AI rivals and the boss), both
// inactive until InitGame starts them; the background, the fade, the camera, the touch receiver (InputPlayer),
// the HUD: UiGamePanelController with its InGameUi (InGameUiController) and PausePanel (inactive), the back key's
// manager and the confirm popup. The map's objects and the characters come from the loading (CommonResource,
// PreloadedPool). Blank art.
using System;
using UnityEngine;

public static partial class Scenes
{
	// The layer of the floors, which the runners' rays look for.
	public const int FloorLayer = 8;

	static void MainGame()
	{
		Make("GameSound", null).AddComponent<GameSoundBehaviour>();
		Network();
		Message();
		Make("GameCamera", null).AddComponent<GameCameraBehaviour>();
		Make("FadeInOut", null).AddComponent<tk2dSprite>().gameObject.AddComponent<FadeInOut>();
		Make("InputPlayer", null).AddComponent<InputPlayer>();
		ItemAction items = Make("ItemAction", null).AddComponent<ItemAction>();
		items.hp_up = Make("HpUp", items.transform);
		CharFontEffectPool fonts = Make("CharFontEffectPool", null).AddComponent<CharFontEffectPool>();
		for (int i = 0; i < fonts.Effect.Length; i++)
			fonts.Effect[i] = CharFont(fonts.transform, i);

		InGameUiController hud = Hud();
		InitGame init = Make("InitGame", null).AddComponent<InitGame>();
		GameManagerbehaviour manager = GameManager(hud);
		RaceManager race = Race();
		init.obj = new GameObject[] { manager.gameObject, race.gameObject };
		hud.bonusTime.effecter = manager;
		hud.bonusTime.boss = race.ai_boss;

		Background background = Make("Background", null).AddComponent<Background>();
		background.manager = manager;
		background.map_Start = Make("MapStart", background.transform);
		for (int i = 0; i < 4; i++)
			Child<tk2dSprite>("Backgroud" + i, background.transform);
		// both stay inactive (no Awake) until InitGame's Start
		built.Remove(manager.gameObject);
		built.Remove(race.gameObject);
		DebugTools(race, background);
		// the back key pauses; a failed game data update asks again
		Make("BackBtnManager", null).AddComponent<BackBtnManager>();
		Confirm();
		Activate();
	}

	static GameManagerbehaviour GameManager(InGameUiController hud)
	{
		GameManagerbehaviour manager = Make("GameManager", null).AddComponent<GameManagerbehaviour>();
		Transform t = manager.transform;
		// the map objects given back wait here, out of the game
		manager.GameObjectCollect = Make("GameObjectCollect", t);
		manager.GameObjectCollect.SetActive(false);
		for (int i = 1; i <= 2; i++)
		{
			Child<ObjectsMove>("ObjectsMove" + i, t);
			Child<FeverObjMove>("FeverObjMove" + i, t);
			Child<FrontBackground>("FrontBackgroud" + i, t);
		}

		RunnerAndPool(manager, hud);
		manager.player.hpBar = hud.ingameHp;

		TileLoader loader = Child<TileLoader>("TileLoader", t);
		manager.tileLoader = loader;
		Transform maps = Make("Maps", t).transform;
		maps.gameObject.SetActive(false);
		loader.mapList.Add(Section(maps, "road1", 0f, "Candy", "@BronzeCoin", "@FireplugObstacle"));
		loader.mapList.Add(Section(maps, "road2_fever", 0f, "@FEVER_0F", "@FEVER_1E", "@FEVER_2V", "@FEVER_3E", "@FEVER_4R"));
		loader.mapList.Add(Section(maps, "checkpoint1", 0f, "@GoldCoin", "@Checkpoint", "Candy"));
		loader.mapList.Add(Section(maps, "road3_hole", 500f, "Candy", "@GoldCoin"));
		loader.randomSectionEnd = loader.mapList.Count - 1;
		loader.feverMapList.Add(Section(maps, "fever1", 0f, "Candy", "@SilverCoin", "Candy"));
		loader.feverEndMap = Section(maps, "feverEnd", 0f).maps[0];
		return manager;
	}

	// The runner (tag Player, its body on the floor's layer), the pet and the effect pool: MainGame's and the tutorial's
	static void RunnerAndPool(BaseGameManager manager, InGameUiController hud)
	{
		Transform t = manager.transform;
		Player player = Child<Player>("Player", t);
		player.gameObject.tag = "Player";
		player.collisionLayer = 1 << FloorLayer;
		player.gameObject.AddComponent<Rigidbody>();
		BoxCollider body = player.gameObject.AddComponent<BoxCollider>();
		body.center = new Vector3(0f, 50f, 0f);
		body.size = new Vector3(60f, 100f, 40f);
		player.bonusTime = hud.bonusTime.gameObject;
		player.hpUp = Make("HpUp", player.transform);
		player.hpDown = Make("HpDown", player.transform);
		player.hpUpCup = Make("HpUpCup", player.transform);
		manager.player = player;
		Pet pet = Child<Pet>("Pet", t);
		pet.Trail_S = Make("Trail_S", pet.transform);
		pet.Trail_A = Make("Trail_A", pet.transform);
		pet.Trail_B = Make("Trail_B", pet.transform);
		pet.Trail_C = Make("Trail_C", pet.transform);
		pet.Trail_Special = Make("Trail_Special", pet.transform);
		manager.pet = pet;

		manager.objectPool = Child<ObjectPool>("ObjectPool", t);
		manager.objectPool.prefabs = new GameObject[Enum.GetValues(typeof(BaseObject.Obj_Type)).Length];
		foreach (BaseObject.Obj_Type type in Enum.GetValues(typeof(BaseObject.Obj_Type)))
		{
			if (type != BaseObject.Obj_Type.None)
				manager.objectPool.prefabs[(int)type] = Effect(type);
		}
	}

	// A map section 1300 wide: floor tiles over it, but for a hole of the given width in its middle, and the named
	// objects spread along it above the floor.
	static TileMapInfo Section(Transform maps, string id, float hole, params string[] objects)
	{
		const float width = 1300f;
		TileGroup group = Child<TileGroup>(id, maps);
		group.tileID = id;
		group.width = width;
		for (float x = 0f; x < width; x += 100f)
		{
			if (Mathf.Abs(x - width / 2f) >= hole / 2f)
				Child<TileInfo>("floor", group.transform).transform.localPosition = new Vector3(x, 97f, 0f);
		}
		for (int i = 0; i < objects.Length; i++)
		{
			float y = objects[i].Contains("Obstacle") || objects[i] == "@Checkpoint" ? 150f : 200f;
			Child<TileInfo>(objects[i], group.transform).transform.localPosition = new Vector3((i + 1) * width / (objects.Length + 1), y, 0f);
		}
		TileMapInfo info = new TileMapInfo();
		info.maps.Add(group.gameObject);
		return info;
	}

	// The effect prefab of a type: the particle, sprite or animation effect class named after it (OT_Effect_Dash:
	// Effect_Dash; OT_Effect_RunFast_Char: Effect_RunFast_Charactor, which Player reads) with the art it plays, the
	// score text, else a plain BaseEffect; inactive, as the pool instantiates it.
	static GameObject Effect(BaseObject.Obj_Type type)
	{
		string name = type.ToString().Substring(3);
		GameObject prefab = new GameObject(name);
		prefab.SetActive(false);
		Type effect = type == BaseObject.Obj_Type.OT_Effect_RunFast_Char ? typeof(Effect_RunFast_Charactor)
			: typeof(BaseEffect).Assembly.GetType(name, false, true);
		if (effect == null || !(typeof(BaseParticle).IsAssignableFrom(effect) || typeof(Basetk2d).IsAssignableFrom(effect)
			|| typeof(BaseUnityAni).IsAssignableFrom(effect) || effect == typeof(Effect_MiniScore)))
			effect = typeof(BaseEffect);
		Component c = prefab.AddComponent(effect);
		Basetk2d sprite = c as Basetk2d;
		if (sprite != null)
		{
			sprite.Tk2Sprite = prefab.AddComponent<tk2dSprite>();
			prefab.AddComponent<tk2dSpriteAnimator>();
		}
		BaseUnityAni ani = c as BaseUnityAni;
		if (ani != null)
			ani.AniObj = Clip(prefab, name, 0.5f).gameObject;
		Effect_MiniScore score = c as Effect_MiniScore;
		if (score != null)
		{
			score.AnimationHandle = Clip(Make("AnimationHandle", prefab.transform), "DamegeEffect", 0.5f).gameObject;
			Child<tk2dTextMesh>("TextMesh1", score.AnimationHandle.transform);
			Child<tk2dTextMesh>("TextMesh2", score.AnimationHandle.transform);
		}
		return prefab;
	}

	static GameObject CharFont(Transform parent, int i)
	{
		CharFontEffect font = Child<CharFontEffect>("CharFontEffect" + i, parent);
		Transform t = font.transform;
		font.ObjectEff = Make("Effect", t);
		font.SpriteText = Child<UISprite>("Text", t);
		font.SpriteCandy = Child<UISprite>("Candy", t);
		font.LabelScore = Child<UILabel>("Score", t);
		font.effectAnim = Clip(font.ObjectEff, "CharFontEffect", 1f);
		font.gameObject.SetActive(false);
		return font.gameObject;
	}

	// The rivals (the one the user plays is taken out by RaceManager.Init) and the boss.
	static RaceManager Race()
	{
		RaceManager race = Make("RaceManager", null).AddComponent<RaceManager>();
		Transform t = race.transform;
		race.ai_Runner = new AI_Runner[] { Runner<AI_BROWN>("AI_Brown", t), Runner<AI_CONY>("AI_Cony", t), Runner<AI_MOON>("AI_Moon", t), Runner<AI_JAMES>("AI_James", t) };
		race.ai_boss = Child<AI_BOSS>("AI_Boss", t);
		// the balls thrown in the bonus time hit it (BallCtrl)
		race.ai_boss.gameObject.tag = "Boss";
		BoxCollider boss = race.ai_boss.gameObject.AddComponent<BoxCollider>();
		boss.isTrigger = true;
		boss.center = new Vector3(0f, 75f, 0f);
		boss.size = new Vector3(150f, 150f, 40f);
		race.ai_boss._boneAnimation = race.ai_boss.gameObject.AddComponent<SmoothMoves.BoneAnimation>();
		race.ai_boss.Effect_RunFast_Char = Make("RunFast", race.ai_boss.transform);
		race.ai_boss.treasureBox = Child<TreasureBox>("TreasureBox", race.ai_boss.transform);
		return race;
	}

	static AI_Runner Runner<T>(string name, Transform parent) where T : AI_Runner
	{
		T runner = Child<T>(name, parent);
		runner.gameObject.tag = "Runner";
		runner.collisionLayer = 1 << FloorLayer;
		runner.Effect_RunFast_Char = Make("RunFast", runner.transform);
		BoxCollider body = runner.gameObject.AddComponent<BoxCollider>();
		body.isTrigger = true;
		body.center = new Vector3(0f, 50f, 0f);
		body.size = new Vector3(60f, 100f, 40f);
		return runner;
	}

	// The HUD: UiGamePanelController's InGameUi (InGameUiController and the children it finds by name) and
	// PausePanel, inactive until the game is paused.
	static InGameUiController Hud()
	{
		UiGamePanelController panels = Make("UiGamePanelController", null).AddComponent<UiGamePanelController>();
		panels.gameOverObj = Make("GameOver", panels.transform);
		panels.gameOverObj.SetActive(false);
		PausePanelBehaviour pause = Panel<PausePanelBehaviour>("PausePanel", panels.transform);
		pause.popupBg = Make("PopupBg", pause.transform);
		pause.popupObject = Make("Popup", pause.transform);
		pause.countdownObject = Make("Countdown", pause.transform).transform;
		pause.numberSprite = Child<UISprite>("Number", pause.countdownObject);

		InGameUiController hud = Child<InGameUiController>("InGameUi", panels.transform);
		Transform t = hud.transform;
		hud.currencyObj = Make("Currency", t);
		hud.coinLabel = Child<InGameCoinLabelBehaviour>("CoinLabel", hud.currencyObj.transform);
		hud.coinLabel.gameObject.AddComponent<UILabel>();
		hud.coinLabel.iconSprite = Child<UISprite>("Icon", hud.coinLabel.transform);
		hud.starLabel = Child<InGameStarLabelBehaviour>("StarLabel", hud.currencyObj.transform);
		hud.starLabel.gameObject.AddComponent<UILabel>();
		hud.pauseButton = Child<UIButton>("PauseButton", t);
		hud.gameItemSlotObj = Make("GameItemSlot", t);
		hud.distanceLabel = Child<UILabel>("DistanceLabel", t);
		hud.mapNameLabel = Child<UILabel>("MapNameLabel", t);

		CenterFontEffectBehaviour center = Child<CenterFontEffectBehaviour>("CenterEffect", t);
		Clip(center.gameObject, "CenterFont", 1f);
		center.LastSpurtEff = Make("LastSpurt", center.transform);
		center.ReviveEff = Make("Revive", center.transform);
		center.SpeedUpEff = Make("SpeedUp", center.transform);
		center.StartDashEff = Make("StartDash", center.transform);
		hud.centerEffect = center;

		hud.bonusGroupObj = Make("BonusGroup", t);
		Child<Fever_F>("Fever_F", hud.bonusGroupObj.transform);
		Child<Fever_E1>("Fever_E1", hud.bonusGroupObj.transform);
		Child<Fever_V>("Fever_V", hud.bonusGroupObj.transform);
		Child<Fever_E2>("Fever_E2", hud.bonusGroupObj.transform);
		Child<Fever_R>("Fever_R", hud.bonusGroupObj.transform);
		hud.feverGroupObj = Make("FeverGroup", t);
		hud.bonusParticle = Child<ParticleEffect>("BonusParticle", t);
		hud.bonusParticle.particleSystem = new ParticleSystem[0];

		InGameHp hp = Child<InGameHp>("InGameHp", t);
		hp.hpSlider = Child<UISlider>("Hp", hp.transform);
		hp.hpDamageSlider = Child<UISlider>("HpDamage", hp.transform);
		hp.sprFill = Child<UISprite>("Fill", hp.hpSlider.transform);
		hp.hpSlider.background = Make("Background", hp.hpSlider.transform).transform;
		hp.hpDamageSlider.background = Make("Background", hp.hpDamageSlider.transform).transform;
		hp.emergencyEffect = Make("Emergency", hp.transform);
		hp.emergencyEffectOne = Make("EmergencyOne", hp.transform);
		hp.hpbarPlusEffect = Make("HpBarPlus", hp.transform);
		hp.emergencyScale = hp.emergencyEffect.AddComponent<iTweenScale>();
		hud.ingameHp = hp;

		DistanceMarker marker = Child<DistanceMarker>("DistanceMarker", t);
		marker.distanceSlider = Child<UISlider>("Distance", marker.transform);
		marker.distanceSlider.thumb = Child<UISprite>("Thumb", marker.distanceSlider.transform).transform;
		marker.stickFlag = NewClip("StickFlag", 0.5f);
		marker.hideFlag = NewClip("HideFlag", 0.5f);
		marker.hideRunner = NewClip("HideRunner", 0.5f);
		marker.shakeRunner = NewClip("ShakeRunner", 0.5f);
		marker.flagAnim = Make("Flag", marker.transform).AddComponent<Animation>();
		marker.runnerAnim = Make("Runner", marker.transform).AddComponent<Animation>();
		marker.flagAnim.clip = marker.stickFlag;
		marker.runnerAnim.clip = marker.shakeRunner;
		hud.distanceMarker = marker;

		BonusTimeUI bonus = Child<BonusTimeUI>("BonusTime", t);
		bonus.bossHp = Child<UISlider>("BossHp", bonus.transform);
		Clip(bonus.bossHp.gameObject, "Bonus_ChangeLevel", 0.5f);
		bonus.centerMessage = center;
		bonus.clock = Child<BonusTimeClock>("Clock", bonus.transform);
		bonus.grabBag = Child<UISprite>("GrabBag", bonus.transform);
		bonus.grabBag1 = Child<UISprite>("GrabBag1", bonus.transform);
		bonus.grabBag2 = Child<UISprite>("GrabBag2", bonus.transform);
		bonus.grabBag3 = Child<UISprite>("GrabBag3", bonus.transform);
		bonus.grabBagLevel = Child<UISprite>("GrabBagLevel", bonus.transform);
		bonus.Intro = Make("Intro", bonus.transform);
		Clip(bonus.Intro, "Bonus_Intro_0", 1f);
		bonus.gameObject.SetActive(false);
		hud.bonusTime = bonus;

		hud.aniBossAni = Clip(Make("BossAni", t), "IntroBoss", 1.5f);

		BoosterSlot slots = Child<BoosterSlot>("BoosterSlot", t);
		slots.slots = new UISprite[4];
		for (int i = 0; i < 4; i++)
			slots.slots[i] = Child<UISprite>("ItemSlot#" + (i + 1), slots.transform);
		slots.boosterParticle = Child<ParticleEffect>("Particle", slots.transform);
		slots.boosterParticle.particleSystem = new ParticleSystem[0];
		hud.itemSlot = slots;

		Transform countdown = Make("CountDownGroup", t).transform;
		foreach (string name in new[] { "#1", "#2", "#3", "#Go", "IntroBoss", "Mark" })
			Clip(Make(name, countdown), name, 1f);
		return hud;
	}

	static AnimationClip NewClip(string name, float length)
	{
		AnimationClip clip = new AnimationClip();
		clip.name = name;
		clip.length = length;
		return clip;
	}

	static Animation Clip(GameObject go, string name, float length)
	{
		Animation anim = go.AddComponent<Animation>();
		anim.clip = NewClip(name, length);
		return anim;
	}
}
