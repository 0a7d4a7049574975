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
			Assert.True(GameHelper.IsInThreePointArea(leftBasket + new Vector3(0, 0, -7.5f), true));
			Assert.False(GameHelper.IsInThreePointArea(leftBasket + new Vector3(0, 0, -6.5f), true));
			Assert.True(GameHelper.IsInThreePointArea(leftBasket + new Vector3(0, 0, -6.5f), false));
		}
	}
}
