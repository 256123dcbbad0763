/*
 * Draws lines from the wizzard in WizzardIceLevelManager with a pointer down, moves and an up,
 * waiting 12 s after each line. A first line leaves the game running and a second line wins, while
 * three lines through the ice lose.
 */
using Xunit;

namespace Tests.Games
{
	public class WizzardIceLevelManagerTests
	{
		/// <summary>
		/// A complete drag ending with a 12 s wait, reused three times in the bad-end test.
		/// </summary>
		static readonly string[] ThroughTheIce = { "down wizzard", "move 2 0", "move 0 -1", "move -3 -2.5", "move -8 -4", "up", "wait 12" };

		[Fact]
		public void LinesAroundTheIceToTheArrowAndToTheCharactersEndGood()
		{
			Play.Scene("WizzardIceLevelManager");
			Play.Do("down wizzard", "move 4 3.5", "move 1 3.5", "move -2 3.5", "move -5 2.5", "move -7 -1", "move -8 -3.5", "up", "wait 12");
			Assert.Equal(-1, Play.Result);
			Play.Do("down wizzard", "move 4.5 0", "move 4 1.5", "move 1 2.5", "move -3 2.8", "move -6 3", "up", "wait 12");
			Assert.Equal(1, Play.Result);
		}

		[Fact]
		public void ThreeLinesThroughTheIceEndBad()
		{
			Play.Scene("WizzardIceLevelManager");
			Play.Do(ThroughTheIce);
			Play.Do(ThroughTheIce);
			Assert.Equal(-1, Play.Result);
			Play.Do(ThroughTheIce);
			Assert.Equal(0, Play.Result);
		}
	}
}
