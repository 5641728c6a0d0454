using UnityEngine;
using System.Collections;

public class SplashScreen : MonoBehaviour
{
    public float loadSceneTime;

    public Scene nextScene;

	public UITexture logo;

	private readonly float WIDTH = 960f;

    private void Start()
    {
		SetLogoScale ();

		StartCoroutine (LoadScene (nextScene, loadSceneTime));
    }

	/// <summary>
	/// Sets the logo scale.
	/// </summary>
	private void SetLogoScale()
	{
		int w = Screen.width;
		Vector3 s = logo.transform.localScale;
		// The logo scales against a 960-wide reference. A 1920-wide screen doubles it.
		float a = (float)w / WIDTH;
		s.x = s.x * a;
		// x and y share the factor, so the aspect ratio is kept and the height is ignored.
		s.y = s.y * a;

		logo.transform.localScale = s;
	}

    /// <summary>
    /// Loads the scene.
    /// </summary>
    /// <returns>The scene.</returns>
    /// <param name="scene">Scene.</param>
    /// <param name="time">Time.</param>
    private IEnumerator LoadScene(Scene scene, float time)
    {
        // Waits loadSceneTime seconds, then switches.
        yield return new WaitForSeconds(time);
        Application.LoadLevel(scene.ToString());
    }
}
