/*
 * Lists three named photo filter styles for the texture workers.
 */
using UnityEngine;

namespace CITS.TextureTools.Workers
{
	public enum PhotoFilter
	{
		Sepia,
		InstaRetro,
		Warm70s
	}
}
