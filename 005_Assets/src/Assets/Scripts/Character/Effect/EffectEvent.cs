using UnityEngine;

/// <summary>An effect's timed event: called with the effect's transform and the time it was set for.</summary>
public delegate void EffectEvent(Transform trans, float time);
