// Stand-in for 2D Toolkit: a sprite showing one definition of its collection, in a colour.
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
	[SerializeField]
	private tk2dSpriteCollectionData collection;
	[SerializeField]
	private int _spriteId;
	[SerializeField]
	private Color _color = Color.white;

	public tk2dSpriteCollectionData Collection
	{
		get { return collection; }
		set { collection = value; }
	}

	public int spriteId
	{
		get { return _spriteId; }
		set { _spriteId = value; }
	}

	public Color color
	{
		get { return _color; }
		set { _color = value; }
	}

	public void SetSprite(int newSpriteId)
	{
		_spriteId = newSpriteId;
	}

	public void SetSprite(string spriteName)
	{
		int id = collection != null ? collection.GetSpriteIdByName(spriteName, -1) : -1;
		if (id == -1)
			Debug.LogError("SetSprite - Sprite not found in collection: " + spriteName);
		else
			_spriteId = id;
	}

	public void SetSprite(tk2dSpriteCollectionData newCollection, string spriteName)
	{
		collection = newCollection;
		SetSprite(spriteName);
	}

	public int GetSpriteIdByName(string name)
	{
		return collection.GetSpriteIdByName(name);
	}

	public tk2dSpriteDefinition GetCurrentSpriteDef()
	{
		if (collection == null || _spriteId < 0 || _spriteId >= collection.spriteDefinitions.Length)
			return null;
		return collection.spriteDefinitions[_spriteId];
	}
}
