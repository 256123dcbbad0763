/*
 * Wins WoodRotate by clicking three grass pieces in each of ten levels, waiting 6.4 s on the first
 * level and 5.9 s on the rest. Clicking only two pieces gives −1 after 5 s and a loss after 20 s.
 */
using Xunit;

namespace Tests.Games
{
	public class WoodRotateTests
	{
		[Fact]
		public void BridgingTheGapWithGrassInEveryLevelEndsGood()
		{
			Play.Scene("WoodRotate");
			for (int level = 0; level < 10; level++)
				Play.Do("click grass1", "click grass2", "click grass3", level == 0 ? "wait 6.4" : "wait 5.9");
			Assert.Equal(1, Play.Result);
		}

		[Fact]
		public void TheWoodSlippingOutThroughAGapThreeTimesEndsBad()
		{
			Play.Scene("WoodRotate");
			Play.Do("click grass1", "click grass2", "wait 5");
			Assert.Equal(-1, Play.Result);
			Play.Do("wait 15");
			Assert.Equal(0, Play.Result);
		}
	}
}
