// The loading scenes' objects (LoadingMainGame: the progress bar PreloadedPool fills while it preloads the
// character bundles and the sprite collections; LoadingLobby: the lobby's level loader) and the project's Resources
// prefabs the code loads, as blank placeholders with the components their loaders read: the characters the AI
// rivals and the tutorial load (Prefabs1/Char), the map's objects PreloadedPool re-links to the downloaded sprite
// collections and hands on to CommonResource (Prefabs1/Object), and the link table between the two.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static partial class Scenes
{
	// The character prefabs under Prefabs1/Char: the AI rivals' (AI_BROWN ... AI_JAMES), the tutorial's runner (the item
	// table's characters) and pet
	static readonly string[] CHAR_PREFABS = { "Brown40000", "Cony41000", "Cony41003", "Moon42000", "James43000", "Pet44014" };

	// PreloadedPool's link table (its inspector reference): collection name and (sprite, prefab) of each object prefab
	public static readonly tk2dLinkScriptableObj ObjectLinks = new tk2dLinkScriptableObj();

	static void LoadingMainGame()
	{
		LoadingMainaGame loading = Make("LoadingMainGame", null).AddComponent<LoadingMainaGame>();
		loading.slider = Child<UISlider>("Slider", loading.transform);
		loading.countLabel = Child<UILabel>("Count", loading.transform);
		Activate();
	}

	static void LoadingLobby()
	{
		Make("GameSound", null).AddComponent<GameSoundBehaviour>();
		GameObject go = Make("LoadingLobby", null);
		LoadGameLevel level = go.AddComponent<LoadGameLevel>();
		level.sceneName = Scene.Lobby.ToString();
		level.labelTip = Child<UISysFontLabel>("Tip", go.transform);
		go.AddComponent<LoadingLobby>();
		Activate();
	}

	// Registers the Resources prefabs (once, at the start).
	static void ResourcePrefabs()
	{
		ObjectLinks.keyList.Clear();
		ObjectLinks.valueList.Clear();
		foreach (string name in CHAR_PREFABS)
		{
			GameObject go = Prefab(name);
			SmoothMoves.BoneAnimation anim = go.AddComponent<SmoothMoves.BoneAnimation>();
			Material material = new Material { name = name };
			anim.animationData = new SmoothMoves.BoneAnimationData { name = name };
			anim.textureAtlases = new SmoothMoves.TextureAtlas[] { new SmoothMoves.TextureAtlas { name = name, material = material } };
			go.AddComponent<MeshRenderer>().sharedMaterial = material;
			PlayerLoop.RegisterResource("Prefabs1/Char/" + name, go);
		}

		// The sprite collections and animation libraries under Prefabs1/Collection, the CDN's (CommonResource loads
		// them where nothing is downloaded: the map test), and the ball's Weapon: the sprites BallCtrl sets by name, the
		// weapon of each bonus time upgrade level and its impact
		SortedDictionary<string, List<string>> collections = Stubs.GameServer.Collections();
		collections["Weapon"] = new List<string>();
		for (int level = 0; level <= LevelUpItemInfo.MAX_LEVEL; level++)
			collections["Weapon"].AddRange(new[] { "Weapon_" + level, "Weapon_" + level + "_impact" });
		foreach (KeyValuePair<string, List<string>> c in collections)
		{
			GameObject go = Prefab(c.Key);
			if (c.Key.EndsWith("Anim"))
				go.AddComponent<tk2dSpriteAnimation>().clips = c.Value.ConvertAll(s => new tk2dSpriteAnimationClip { name = s + "1", frames = new int[] { 0 } }).ToArray();
			else
				go.AddComponent<tk2dSpriteCollectionData>().spriteDefinitions = c.Value.ConvertAll(s => new tk2dSpriteDefinition { name = s }).ToArray();
			PlayerLoop.RegisterResource("Prefabs1/Collection/" + c.Key, go);
		}

		// The map's objects, one for each Obj_Type, named after it: the class named after the type (OT_GoldCoin:
		// GoldCoin; OT_BallCtrl: Ball; else BaseObject), a tk2d sprite and an animation (on a child "Sprite" that its art
		// fields, Ani2d, aniID ..., point at where it has them, else on the object itself), a box: floors solid on the
		// floor layer, obstacles tagged, the rest triggers (the ball's on its BallCtrl child, which flies by its clips).
		// Each shows the sprite VariousData gives it on the first map (a sprite collection's; not an "...Anim" animation
		// library's), linked for PreloadedPool.
		VariousData images = new VariousData();
		images.InitObjTypeImageChange();
		foreach (BaseObject.Obj_Type type in Enum.GetValues(typeof(BaseObject.Obj_Type)))
		{
			if (type == BaseObject.Obj_Type.None)
				continue;
			GameObject go = Prefab(type.ToString());
			Type script = type == BaseObject.Obj_Type.OT_BallCtrl ? typeof(Ball) : typeof(BaseObject).Assembly.GetType(type.ToString().Substring(3));
			if (script == null || !typeof(BaseObject).IsAssignableFrom(script))
				script = typeof(BaseObject);
			Component obj = go.AddComponent(script);
			GameObject art = Array.Exists(script.GetFields(), f => f.FieldType == typeof(GameObject)) ? Make("Sprite", go.transform) : go;
			art.AddComponent<tk2dSprite>();
			Animation anim = art.AddComponent<Animation>();
			foreach (FieldInfo field in script.GetFields())
			{
				if (field.FieldType == typeof(GameObject) && field.GetValue(obj) == null)
					field.SetValue(obj, art);
				else if (field.FieldType == typeof(Animation))
					field.SetValue(obj, anim);
			}
			BoxCollider box = (script == typeof(Ball) ? art : go).AddComponent<BoxCollider>();
			if (typeof(Earth).IsAssignableFrom(script) && !typeof(obstacle).IsAssignableFrom(script))
			{
				go.layer = FloorLayer;
				box.size = new Vector3(100f, 100f, 100f);
			}
			else
			{
				box.isTrigger = true;
				box.size = new Vector3(60f, 60f, 100f);
			}
			if (typeof(obstacle).IsAssignableFrom(script))
				go.tag = "Obstacle";
			if (script == typeof(Ball))
			{
				art.AddComponent<BallCtrl>();
				art.AddComponent<Rigidbody>();
				for (int i = 1; i <= 4; i++)
					anim.AddClip(Throw(i), "Minigame_throw0" + i);
				art.GetComponent<tk2dSprite>().Collection = ((GameObject)Resources.Load("Prefabs1/Collection/Weapon")).GetComponent<tk2dSpriteCollectionData>();
			}
			common.util.MultiSortedDictionary<VariousData.Map_Mode, string> byMap;
			if (images.ObjTypeImageChangeDataList.TryGetValue(type, out byMap) && byMap[VariousData.Map_Mode.Map_Single1] != null
				&& !byMap[VariousData.Map_Mode.Map_Single1][0].EndsWith("Anim"))
			{
				ObjectLinks.keyList.Add(byMap[VariousData.Map_Mode.Map_Single1][0]);
				ObjectLinks.valueList.Add(new tk2dLinkData(byMap[VariousData.Map_Mode.Map_Single1][1], go.name));
				GameObject collection = (GameObject)Resources.Load("Prefabs1/Collection/" + byMap[VariousData.Map_Mode.Map_Single1][0]);
				art.GetComponent<tk2dSprite>().SetSprite(collection.GetComponent<tk2dSpriteCollectionData>(), byMap[VariousData.Map_Mode.Map_Single1][1]);
			}
			PlayerLoop.RegisterResource("Prefabs1/Object/" + go.name, go);
		}
	}

	// A flight of the ball (the clip's art is missing: a made-up move), from where Player.ThrowBall puts it to the
	// middle of the boss's box where AI_BOSS.FeverStart puts it, over an arc of the clip's height; at its end
	// BallCtrl hides the ball.
	static AnimationClip Throw(int i)
	{
		AnimationClip clip = NewClip("Minigame_throw0" + i, 0.5f);
		clip.SetCurve("", typeof(Transform), "localPosition.x", new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(0.5f, 760f - 244f)));
		clip.SetCurve("", typeof(Transform), "localPosition.y", new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(0.25f, 40f * i), new Keyframe(0.5f, 225f - 238f)));
		clip.AddEvent(new AnimationEvent { time = 0.5f, functionName = "Hide" });
		return clip;
	}

	static GameObject Prefab(string name)
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		return go;
	}
}
