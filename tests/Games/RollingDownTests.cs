/*
 * Plays RollingDown with timed waits only. The first test presses up twice, then nine times ducks
 * and rises, alternating the on-screen buttons with the arrow keys, and expects a win. The second
 * test gives no input and expects the game still running at 12.5 s and lost by 17.5 s.
 */
using Xunit;

namespace Tests.Games
{
	public class RollingDownTests
	{
		[Fact]
		public void DuckingBirdsAndJumpingObstaclesWinsDespiteAJumpIntoABird()
		{
			Play.Scene("RollingDown");
			Play.Do("wait 8.8", "key UpArrow", "wait 2.06", "key UpArrow", "wait 4.76");
			for (int k = 1; k < 10; k++) {
				Play.Do(k % 2 == 1 ? "click downBtn" : "key DownArrow", "wait 2.06", k % 2 == 1 ? "click upBtn" : "key UpArrow");
				Assert.Equal(-1, Play.Result);
				Play.Do("wait 4.76");
			}
			Assert.Equal(1, Play.Result);
		}

		[Fact]
		public void ARockUnderFourWheelsCostsOneLifeAndTheThirdHitEndsTheGame()
		{
			Play.Scene("RollingDown");
			Play.Do("wait 12.5");
			Assert.Equal(-1, Play.Result);
			Play.Do("wait 5");
			Assert.Equal(0, Play.Result);
		}
	}
}
