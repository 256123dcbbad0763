/*
 * Solves the WheelFinder grid row by row on the hard level and checks for a good end. On the easy
 * level it makes wrong checks on the last row to reach a bad end.
 */
using UnityEngine;
using SelbeRio.Interface;
using Xunit;

namespace Tests.Games
{
	public class WheelFinderTests
	{
		/// <summary>
		/// Gives the check-button name for a row: row 1 is bifa_ok, and row 4 is bifa_ok (3).
		/// </summary>
		static string Check(int row)
		{
			return row == 1 ? "bifa_ok" : "bifa_ok (" + (row - 1) + ")";
		}

		[Fact]
		public void SortingEveryRowOfTheHardLevelEndsGood()
		{
			DificultyLevel.SelectedDifficulty = 1;
			Play.Scene("WheelFinder");
			for (int r = 1; r <= 4; r++) {
				// For each of columns 2 to 4 in row r, scans later rows for a piece whose frame
				// matches row r's first piece and swaps the two by clicking both. Both inner loops
				// stop as soon as the column matches, so row r is uniform before its check.
				for (int i = 2; i <= 4; i++)
					for (int r2 = r + 1; r2 <= 4 && Play.Frame("small" + r + "_" + i) != Play.Frame("small" + r + "_" + 1); r2++)
						for (int j = 1; j <= 4 && Play.Frame("small" + r + "_" + i) != Play.Frame("small" + r + "_" + 1); j++)
							if (Play.Frame("small" + r2 + "_" + j) == Play.Frame("small" + r + "_" + 1))
								Play.Do("click small" + r + "_" + i, "click small" + r2 + "_" + j, "wait 0.5");
				Play.Do("click " + Check(r));
			}
			Assert.Equal(1, Play.Result);
		}

		[Fact]
		public void ThreeWrongChecksEndBadWhileASecondTapBeforeASwapCostsNothing()
		{
			DificultyLevel.SelectedDifficulty = 0;
			Play.Scene("WheelFinder");
			// The first check of row 4 is clicked twice with no swap in between. After a swap, a
			// third check still reaches only −1, so the second tap counted nothing.
			Play.Do("click bifa_ok (3)", "click bifa_ok (3)", "click small4_1", "click small4_2", "wait 0.5", "click bifa_ok (3)");
			Assert.Equal(-1, Play.Result);
			Play.Do("click small4_1", "click small4_2", "wait 0.5", "click bifa_ok (3)");
			Assert.Equal(0, Play.Result);
		}
	}
}
