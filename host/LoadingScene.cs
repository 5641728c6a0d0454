// The loading scenes' objects (LoadingMainGame: the progress bar PreloadedPool fills while it preloads the
// character bundles and the sprite collections; LoadingLobby: the lobby's level loader) and the project's Resources
// prefabs the code loads, as blank placeholders with the components their loaders read: the characters the AI
// rivals and the tutorial load (Prefabs1/Char), the map's objects PreloadedPool re-links to the downloaded sprite
// collections and hands on to CommonResource (Prefabs1/Object), and the link table between the two.
using System;
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
	// The character prefabs under Prefabs1/Char: the AI rivals' (AI_BROWN ... AI_JAMES) and the tutorial's runner and pet
	static readonly string[] CHAR_PREFABS = { "Brown40000", "Cony41000", "Moon42000", "James43000", "Pet44014" };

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

		const string ITEMS = "InGameobject1_coin,star,fever";
		ObjectPrefab<Floor>("Floor", "FloorCollectionS1", "block_s1_1", (floor, sprite) => { });
		ObjectPrefab<Candy>("Candy", ITEMS, "Candy_Lv1", (candy, sprite) =>
		{
			candy.Ani2d = sprite;
			candy.anim = sprite.AddComponent<Animation>();
		});
		ObjectPrefab<GoldCoin>("GoldCoin", ITEMS, "GoldCoin", (coin, sprite) => coin.Ani2d = sprite);
		ObjectPrefab<BronzeCoin>("BronzeCoin", ITEMS, "BronzeCoin", (coin, sprite) => coin.Ani2d = sprite);
	}

	static GameObject Prefab(string name)
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		return go;
	}

	// A map object's prefab: its script and the tk2d sprite it shows (on a child "Sprite" unless fill takes the
	// root's), linked to a sprite of a downloaded collection.
	static void ObjectPrefab<T>(string name, string collection, string sprite, Action<T, GameObject> fill) where T : BaseObject
	{
		GameObject go = Prefab(name);
		T obj = go.AddComponent<T>();
		GameObject holder = typeof(Earth).IsAssignableFrom(typeof(T)) ? go : Make("Sprite", go.transform);
		holder.AddComponent<tk2dSprite>();
		fill(obj, holder);
		ObjectLinks.keyList.Add(collection);
		ObjectLinks.valueList.Add(new tk2dLinkData(sprite, name));
		PlayerLoop.RegisterResource("Prefabs1/Object/" + name, go);
	}
}
