/*
 * Times a puff before each of twelve chickens in TrainSmoker, alternating the Space key and a
 * chimney click. One bar phase, with one chicken skipped, is expected to win. Another phase is
 * expected to lose.
 */
using System;
using System.Globalization;
using UnityEngine;
using Xunit;

namespace Tests.Games
{
	public class TrainSmokerTests
	{
		static void PuffBeforeEachChicken(float barPhase, int skipped)
		{
			for (int i = 0; i < 12; i++) {
				if (i == skipped)
					continue;
				// The press time is the first time of the form barPhase + 2n seconds that is not
				// earlier than cross − 4, converted to frames. For i = 0 and phase 0.75, cross ≈
				// 6.44 and (6.44 − 4 − 0.75) / 2 ≈ 0.85, which rounds up to 1. That gives 2.75 s,
				// or frame 165.
				float cross = (18f + 22f * i) / 2.794f;
				int press = (int)Math.Round((barPhase + 2f * (float)Math.Ceiling((cross - 4f - barPhase) / 2f)) * 60f);
				int now = (int)Math.Round(Time.time * 60f);
				// The wait is counted from the current frame and ends half a frame before frame
				// press − 1.
				Play.Do(string.Format(CultureInfo.InvariantCulture, "wait {0}", (press - 1 - now - 0.5f) / 60f), i % 2 == 0 ? "key Space" : "click chimney");
			}
			Play.Do("wait 20");
		}

		[Fact]
		public void StrongPuffsScareElevenOfTwelveChickensAndWin()
		{
			Play.Scene("TrainSmoker");
			PuffBeforeEachChicken(0.75f, 1);
			Assert.Equal(1, Play.Result);
		}

		[Fact]
		public void WeakPuffsReachOnlyTheLowChickensAndLose()
		{
			Play.Scene("TrainSmoker");
			// A skipped value of −1 matches no index, so every chicken gets a puff.
			PuffBeforeEachChicken(1.75f, -1);
			Assert.Equal(0, Play.Result);
		}
	}
}
