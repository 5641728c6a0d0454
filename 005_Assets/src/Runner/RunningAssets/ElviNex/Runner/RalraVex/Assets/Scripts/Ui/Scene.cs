using UnityEngine;

/// <summary>
/// Scene.
/// </summary>
public static class Scene_Method
{
    /// <summary>
    /// Loads the scene.
    /// </summary>
    /// <param name="scene">Scene.</param>
    public static void LoadScene(this Scene scene)
    {
        // The enum member name must match a scene name in the build.
        Application.LoadLevel(scene.ToString());
    }

    /// <summary>
    /// Loads the scene async.
    /// </summary>
    /// <param name="scene">Scene.</param>
    public static void LoadSceneAsync(this Scene scene)
    {
        // The AsyncOperation is discarded, so the caller cannot track progress.
        Application.LoadLevelAsync(scene.ToString());
    }
}
