/*
 * Declares texture interpolation modes, with explicit values 0 to 3, and threshold precision
 * choices.
 */
using UnityEngine;
using UnityThreading;
using CITS.TextureTools.Workers;

namespace CITS.TextureTools
{
	public enum TextureInterpolationMode
	{
		LANCZOS = 0,
		HQ2X = 1,
		HQ4X = 2,
		HQ4X_SMOOTH = 3
	}

	public enum ThresholdPrecision
	{
		NONE,
		LIGHT,
		DARK,
		BLEND
	}
}
