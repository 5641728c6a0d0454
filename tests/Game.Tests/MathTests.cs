using UnityEngine;
using Xunit;

namespace Game.Tests
{
	// The game's own maths over the engine's vector types.
	public class MathTests
	{
		// Defines.GetMinMaxPosirion: the corners of the box around the points, each axis from whichever point has it.
		[Fact]
		public void MinMaxPositionGivesTheCornersOfTheBox()
		{
			Vector3[] points = { new Vector3(3f, -1f, 2f), new Vector3(-2f, 4f, 0f), new Vector3(1f, 1f, -5f) };
			Vector3 min = Vector3.zero;
			Vector3 max = Vector3.zero;
			Defines.GetMinMaxPosirion(points, ref min, ref max);
			Assert.Equal(new Vector3(-2f, -1f, -5f), min);
			Assert.Equal(new Vector3(3f, 4f, 2f), max);
		}
	}
}
