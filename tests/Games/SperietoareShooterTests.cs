/*
 * Shoots scarecrows in the SperietoareShooter scene by moving the pointer to each target height
 * and pressing on a computed frame. One shot at (3, 3) comes before the fifteen rounds. A second
 * test fires three shots and expects a loss.
 */
using System;
using System.Globalization;
using Xunit;

namespace Tests.Games
{
	public class SperietoareShooterTests
	{
		static readonly float[] Heights = { 4.13f, 3.03f, 4.69f, 3.71f, 2.43f, 4.84f, 3.75f, 3.62f, 3.91f, 1.93f, 2.87f, 2.17f, 2.63f, 4.51f, 3.95f };

		[Fact]
		public void FifteenScarecrowsHitWinDespiteAMiss()
		{
			Play.Scene("SperietoareShooter");
			Play.Do("wait 0.95", "move 3 3", "down", "up");
			// The frame position the formula counts from after the opening commands. Each round
			// sets it to one past its press frame.
			int frame = 63;
			for (int k = 1; k <= 15; k++) {
				float h = Heights[k - 1];
				// For k = 1 and h = 4.13, the press frame is (2 + 2.9 − 8.13 / 14) × 60 ≈ 259.16,
				// which rounds to 259. The wait is then (259 − 2 − 63 − 0.5) / 60 = 3.225 s.
				int press = (int)Math.Round((2 * k + 2.9f - (h + 4f) / 14f) * 60f);
				// InvariantCulture keeps a decimal point in the command on any locale. The wait
				// ends half a frame before press − 2.
				Play.Do(string.Format(CultureInfo.InvariantCulture, "wait {0:0.####}", (press - 2 - frame - 0.5f) / 60f), string.Format(CultureInfo.InvariantCulture, "move 0 {0}", h), "down", "up");
				frame = press + 1;
				Assert.Equal(-1, Play.Result);
			}
			Play.Do("wait 1");
			Assert.Equal(1, Play.Result);
		}

		[Fact]
		public void ThreeShotsOutOfTheZoneLose()
		{
			Play.Scene("SperietoareShooter");
			Play.Do("wait 1", "move 3 3", "down", "up", "wait 1.5", "move -4 4.5", "down", "up", "wait 1.5", "move 3 3", "down", "up");
			Assert.Equal(-1, Play.Result);
			Play.Do("wait 1.5");
			Assert.Equal(0, Play.Result);
		}
	}
}
