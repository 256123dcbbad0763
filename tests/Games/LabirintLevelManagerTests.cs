/*
 * Walks to the castle and takes three turns; the game ends well only after the wait for the castle
 * level to come back.
 */
using Xunit;

namespace Tests.Games
{
	public class LabirintLevelManagerTests
	{
		[Fact]
		public void WalkingToTheCastleAndThreeTurnsEndsGoodWhenTheCastleLevelComesBack()
		{
			Play.Scene("LabirintLevelManager");
			Play.Do("move castle", "wait 10");
			for (int i = 0; i < 3; i++)
				Play.Do("move turn", "wait 10");
			Assert.Equal(-1, Play.Result);
			Play.Do("wait 10");
			Assert.Equal(1, Play.Result);
		}
	}
}
