/*
 * Plays WoodPieceCalc by reading its two terms from their frames and clicking that many wood
 * pieces before each check. Four correct rounds win on both levels, and three wrong checks lose.
 */
using UnityEngine;
using SelbeRio.Interface;
using Xunit;

namespace Tests.Games
{
	public class WoodPieceCalcTests
	{
		/// <summary>
		/// A term's value is its frame index plus one, so frame 0 reads as 1.
		/// </summary>
		static int Term(string name)
		{
			return (int)Play.Frame(name) + 1;
		}

		[Theory]
		[InlineData(0)]
		[InlineData(1)]
		public void MovingTheSumOfWoodPiecesFourTimesEndsGood(int level)
		{
			DificultyLevel.SelectedDifficulty = level;
			Play.Scene("WoodPieceCalc");
			for (int round = 0; round < 4; round++) {
				// For example, frames 2 and 4 give 3 + 5 = 8, so wood1 to wood8 are clicked.
				int total = Term("firstTerm") + Term("secondTerm");
				for (int i = 1; i <= total; i++)
					Play.Do("click wood" + i);
				Play.Do("click check", "wait 4");
			}
			Assert.Equal(1, Play.Result);
		}

		[Fact]
		public void ThreeWrongChecksEndBadWhileACheckAgainWithoutAMoveCostsNothing()
		{
			DificultyLevel.SelectedDifficulty = 1;
			Play.Scene("WoodPieceCalc");
			// The second check follows the first with no move in between. The −1 after the third
			// check shows that it cost nothing.
			Play.Do("click wood1", "click check", "click check", "click wood2", "click check");
			Assert.Equal(-1, Play.Result);
			Play.Do("click total2", "click check");
			Assert.Equal(0, Play.Result);
		}
	}
}
