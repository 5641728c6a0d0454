/*
 * Callbacks that receive a PatchInfo or a URL and path, with the WWW request.
 */
using RalraVex;
using UnityEngine;

public interface PatchListener
{
    void OnPatchComplete (PatchInfo p, WWW www);
    void OnPatchProgress (string url, string localPath, WWW www);
}
