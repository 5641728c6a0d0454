// The tutorial scene's objects: TutorialInit with the GameManager (TutorialGameManager: the runner, the pet, the
// tile loader's tutorial map sections, the effect pool, the transporters it finds by name, the tutorial's texts,
// fingers, the cut-in and the screen touch (a tap on either lets time run again, PauseButton), the skip button with its reward popups, the
// boss and the tutorial's rival) and the HP bar it fills; the background, the fade, the camera, the touch receiver
// (InputPlayer) and the HUD of MainGame (host/MainGameScene.cs). Blank art.
using System;
using UnityEngine;

public static partial class Scenes
{
	static void Tutorial()
	{
		Make("GameSound", null).AddComponent<GameSoundBehaviour>();
		Network();
		Message();
		Make("GameCamera", null).AddComponent<GameCameraBehaviour>();
		Make("FadeInOut", null).AddComponent<tk2dSprite>().gameObject.AddComponent<FadeInOut>();
		Make("InputPlayer", null).AddComponent<InputPlayer>();
		CharFontEffectPool fonts = Make("CharFontEffectPool", null).AddComponent<CharFontEffectPool>();
		for (int i = 0; i < fonts.Effect.Length; i++)
			fonts.Effect[i] = CharFont(fonts.transform, i);

		InGameUiController hud = Hud();
		TutorialGameManager manager = TutorialManager(hud);
		TutorialInit init = Make("TutorialInit", null).AddComponent<TutorialInit>();
		init.obj = new GameObject[] { manager.gameObject, null };
		init.Hpbar = hud.ingameHp.gameObject;
		hud.bonusTime.boss = manager.AI_Boss.GetComponent<AI_BOSS>();

		Background background = Make("Background", null).AddComponent<Background>();
		background.manager = manager;
		background.map_Start = Make("MapStart", background.transform);
		for (int i = 0; i < 4; i++)
			Child<tk2dSprite>("Backgroud" + i, background.transform);
		Activate();
	}

	static TutorialGameManager TutorialManager(InGameUiController hud)
	{
		TutorialGameManager manager = Make("GameManager", null).AddComponent<TutorialGameManager>();
		Transform t = manager.transform;
		manager.GameObjectCollect = Make("GameObjectCollect", null);
		for (int i = 1; i <= 2; i++)
		{
			Child<ObjectsMove>("TutorialObjMove" + i, t);
			Child<FeverObjMove>("FeverObjMove" + i, t);
			Child<FrontBackground>("FrontBackgroud" + i, t);
		}

		RunnerAndPool(manager, hud);
		manager.pet.isTutorial = true;

		TileLoader loader = Child<TileLoader>("TileLoader", t);
		manager.tileLoader = loader;
		Transform maps = Make("Maps", t).transform;
		maps.gameObject.SetActive(false);
		loader.tutorialMapList.Add(Section(maps, "tutorial_jump", 1300f, "Candy", "@BronzeCoin", "Candy"));
		loader.tutorialMapList.Add(Section(maps, "tutorial_coin", 1300f, "@GoldCoin", "Candy", "@BronzeCoin"));
		loader.feverMapList.Add(Section(maps, "tutorial_fever", 1300f, "Candy", "@GoldCoin", "Candy"));
		loader.feverEndMap = Section(maps, "tutorial_feverEnd", 1300f).maps[0];

		manager.GameBonus = hud.bonusGroupObj;
		manager.CreateObject = Make("CreateObject", t);
		manager.SallyCut_IN = Child<PauseButton>("SallyCut_IN", t).gameObject;
		manager.Label_Text = Child<UISysFontLabel>("Label_Text", manager.SallyCut_IN.transform).gameObject;
		manager.ScreenTouch = Child<PauseButton>("ScreenTouch", t).gameObject;
		manager.Touch_Text = Child<UISysFontLabel>("Touch_Text", manager.ScreenTouch.transform).gameObject;
		manager.CentorFinger = Make("CentorFinger", t);
		manager.TextFinger = Make("TextFinger", t);
		manager.GaugeFinger = Make("GaugeFinger", t);
		manager.BlackScreen = Make("BlackScreen", t);
		manager.BonusTimeEffect = hud.bonusTime.gameObject;

		Tutorial_Button_Skip skip = Child<Tutorial_Button_Skip>("SkipButton", t);
		skip.popup = Reward(skip.transform);
		manager.skipButton = skip;

		AI_BOSS boss = Child<AI_BOSS>("AI_Boss", t);
		boss._boneAnimation = boss.gameObject.AddComponent<SmoothMoves.BoneAnimation>();
		boss.Effect_RunFast_Char = Make("RunFast", boss.transform);
		boss.treasureBox = Child<TreasureBox>("TreasureBox", boss.transform);
		manager.AI_Boss = boss.gameObject;
		AI_Runner rival = Runner<TutorialAI>("AI_Brown", t);
		rival.gameObject.tag = "TutorialRunner";
		manager.AI_Brown = rival.gameObject;
		return manager;
	}
}
