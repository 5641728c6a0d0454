using UnityEngine;

// A MonoBehaviour that looks up its transform, gameObject and the Unity 4 component shortcuts once and keeps them.
public class CachedBehaviour : MonoBehaviour
{
	private Transform cachedTransform;
	private GameObject cachedGameObject;
	private Renderer cachedRenderer;
	private Rigidbody cachedRigidbody;
	private Animation cachedAnimation;

	public new Transform transform
	{
		get
		{
			if (cachedTransform == null) cachedTransform = base.transform;
			return cachedTransform;
		}
	}

	public new GameObject gameObject
	{
		get
		{
			if (cachedGameObject == null) cachedGameObject = base.gameObject;
			return cachedGameObject;
		}
	}

	public new Renderer renderer
	{
		get
		{
			if (cachedRenderer == null) cachedRenderer = GetComponent<Renderer>();
			return cachedRenderer;
		}
	}

	public new Rigidbody rigidbody
	{
		get
		{
			if (cachedRigidbody == null) cachedRigidbody = GetComponent<Rigidbody>();
			return cachedRigidbody;
		}
	}

	public new Animation animation
	{
		get
		{
			if (cachedAnimation == null) cachedAnimation = GetComponent<Animation>();
			return cachedAnimation;
		}
	}
}
