/*
 * Plays TrainDriverSimulator by clicking numbered shovel or bucket buttons and then a check
 * button. The theory wins on both difficulty levels after one wrong count. The fact loses after
 * three wrong counts.
 */
using System.Globalization;
using SelbeRio.Interface;
using Xunit;

namespace Tests.Games
{
	public class TrainDriverSimulatorTests
	{
		/// <summary>
		/// Clicks tool1 to toolN, then the check button, then waits 1.5 s per item plus 0.5 s. For
		/// example, three items wait 5 s.
		/// </summary>
		static void Load(string tool, int count, string check)
		{
			for (int i = 1; i <= count; i++)
				Play.Do("click " + tool + i);
			Play.Do("click " + check, "wait " + (1.5f * count + 0.5f).ToString(CultureInfo.InvariantCulture));
		}

		[Theory]
		[InlineData(0, new[] { 2, 1, 3, 5, 4, 3 })]
		[InlineData(1, new[] { 3, 2, 6, 8, 8, 5 })]
		public void LoadingAsMuchCoalAndWaterAsAskedThreeTimesWinsAfterAWrongCount(int level, int[] asked)
		{
			DificultyLevel.SelectedDifficulty = level;
			Play.Scene("TrainDriverSimulator");
			// Loading one more than the first count asked makes the wrong check. The extra check
			// and the 1 s wait come before the six real rounds.
			Load("showel", asked[0] + 1, "showelCheck");
			Play.Do("click showelCheck", "wait 1");
			for (int q = 0; q < 6; q++)
				Load(q % 2 == 0 ? "showel" : "bucket", asked[q], q % 2 == 0 ? "showelCheck" : "waterCheck");
			Assert.Equal(1, Play.Result);
		}

		[Fact]
		public void ThreeWrongCountsLose()
		{
			DificultyLevel.SelectedDifficulty = 0;
			Play.Scene("TrainDriverSimulator");
			Load("showel", 1, "showelCheck");
			Load("showel", 3, "showelCheck");
			Assert.Equal(-1, Play.Result);
			Load("bucket", 2, "waterCheck");
			Assert.Equal(0, Play.Result);
		}
	}
}
