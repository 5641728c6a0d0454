/*
 * Callback for a loaded UITexture, passing the texture with its width and height.
 */
using UnityEngine;

public interface TexListener {
	void OnTextureLoaded(UITexture tex, int width, int height);
}
