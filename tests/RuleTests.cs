/*
 * Checks two of the game's helpers directly with UnityEngine values and no GameSession:
 * GameHelper's three-point test for either basket and MathHelper's random point in a rectangle.
 */
using UnityEngine;
using Xunit;

namespace Tests
{
	// Rules of the game's own code that need no scene.
	public class RuleTests
	{
		[Fact]
		public void AShotCountsThreeOnlyBeyondTheArcOfTheBasketItGoesTo()
		{
			Vector3 leftBasket = Global.posBallIn_Left_Ground;
			// A point 6.5 back from the left basket is inside that arc, yet counts as three when
			// the flag is false, so the flag chooses whose arc is measured.
			Assert.True(GameHelper.IsInThreePointArea(leftBasket + new Vector3(0, 0, -7.5f), true));
			Assert.False(GameHelper.IsInThreePointArea(leftBasket + new Vector3(0, 0, -6.5f), true));
			Assert.True(GameHelper.IsInThreePointArea(leftBasket + new Vector3(0, 0, -6.5f), false));
		}

		[Fact]
		public void ARandomPointInARectangleFallsAnywhereInItNotOnlyOnItsDiagonal()
		{
			// The fixed seed makes the twenty points repeat. At least one must lie more than 1 off
			// the x = y line, which one random number used for both axes would never give.
			Random.seed = 1;
			Vector2[] points = new Vector2[20];
			for (int i = 0; i < points.Length; i++) points[i] = MathHelper.getRandomPosInRect(new Rect(0, 0, 10, 10));
			Assert.All(points, p => Assert.True(p.x >= 0 && p.x <= 10 && p.y >= 0 && p.y <= 10));
			Assert.Contains(points, p => Mathf.Abs(p.x - p.y) > 1);
		}
	}
}
