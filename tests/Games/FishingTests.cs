/*
 * Checks fishing: symbols 0 to 11 are caught as good and 12 to 31 as bad, and each is
 * double-tapped to check that it counts only once.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Tests.Games
{
	public class FishingTests
	{
		static string Fish(int from, int to, ICollection<string> skip)
		{
			for (int s = from; s <= to; s++) {
				GameObject symbol = GameObject.Find("sym" + s);
				// A symbol counts only while it is on screen, with |x| below 8.
				if (!skip.Contains("sym" + s) && symbol != null && Mathf.Abs(symbol.transform.position.x) < 8f)
					return "sym" + s;
			}
			return null;
		}

		[Fact]
		public void CatchingTwentyGoodFishEndsGoodAndASecondTapOnOneCountsItOnce()
		{
			Play.Scene("Fishing");
			int caught = 0;
			for (int i = 0; i < 300 && Play.Result == -1; i++) {
				string good = Fish(0, 11, new string[0]);
				if (good != null) {
					Play.Do("click " + good, "click " + good, "wait 0.4");
					caught++;
				}
				Play.Do("wait 0.3");
			}
			Assert.Equal(1, Play.Result);
			// Exactly 20 catches shows that each double tap counted as one.
			Assert.Equal(20, caught);
		}

		[Fact]
		public void ThreeBadFishEndBadWhileASecondTapOnOneCostsNothing()
		{
			Play.Scene("Fishing");
			List<string> picked = new List<string>();
			while (picked.Count < 3) {
				string bad = Fish(12, 31, picked);
				if (bad == null) {
					Play.Do("wait 0.3");
					continue;
				}
				picked.Add(bad);
				Play.Do("click " + bad, "click " + bad);
				if (picked.Count < 3)
					Assert.Equal(3 - picked.Count, Play.Lives());
				Assert.Equal(picked.Count < 3 ? -1 : 0, Play.Result);
			}
		}
	}
}
