/*
 * Callback that receives a Texture2D once it has loaded.
 */
using UnityEngine;

public interface TextureListener {
	void OnTextureLoaded(Texture2D texture);
}
