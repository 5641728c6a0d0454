using UnityEngine;
using Xunit;

namespace Game.Tests
{
	// The third-party stand-ins (iTween, tk2d) through the game's own scripts, over the player loop's frames.
	public class PluginTests
	{
		// iTweenPath moves its target along the nodes with iTween.MoveTo; iTween sends OnITweenPathEnd at the end,
		// which disables the path and calls the Begin callback.
		[Fact]
		public void ITweenPathMovesTargetToItsLastNodeAndCallsBack()
		{
			PlayerLoop.Reset();
			GameObject mover = new GameObject("Mover");
			GameObject pathObject = new GameObject("Path");
			pathObject.SetActive(false);
			iTweenPath path = pathObject.AddComponent<iTweenPath>();
			path.nodes = new Vector3[] { new Vector3(0f, 0f, 0f), new Vector3(10f, 5f, 0f), new Vector3(20f, 0f, 0f) };
			path.target = mover;
			path.time = 1f;
			path.local = false;
			bool ended = false;
			path.Begin(() => ended = true);
			pathObject.SetActive(true);

			PlayerLoop.RunFrames(15);
			Assert.False(ended);
			Assert.InRange(mover.transform.position.x, 1f, 19f);

			Assert.True(PlayerLoop.RunUntil(() => ended, 30));
			Assert.True(Vector3.Distance(new Vector3(20f, 0f, 0f), mover.transform.position) < 0.001f);
			Assert.False(path.enabled);
		}

		// FadeInOut (the in-game screen fade) brings its tk2dSprite in to opaque, holds it, then fades it out.
		[Fact]
		public void FadeInOutFadesItsSpriteInAndOut()
		{
			PlayerLoop.Reset();
			GameObject fadeObject = new GameObject("FadeInOut");
			tk2dSprite sprite = fadeObject.AddComponent<tk2dSprite>();
			FadeInOut fade = fadeObject.AddComponent<FadeInOut>();
			PlayerLoop.RunFrames(1);
			Assert.Equal(0f, sprite.color.a);

			fade.FandeInOutStar(0.5f);

			Assert.True(PlayerLoop.RunUntil(() => sprite.color.a == 1f, 15));
			Assert.True(PlayerLoop.RunUntil(() => sprite.color.a == 0f, 40));
			Assert.Equal(0, fade.state);
		}
	}
}
