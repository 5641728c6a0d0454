/*
 * Two hooks that take the scene as an object; only OnPreLoading returns a bool.
 */
using UnityEngine;

public interface SceneHandler
{
    bool OnPreLoading(object scene);
    void OnLoadingBegins(object scene);
}
