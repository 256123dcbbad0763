/*
 * Checks that cracking every dot with the stick of the same frame ends the ice game well, and that
 * three different wrong dots end it badly while a second tap costs nothing.
 */
using UnityEngine;
using Xunit;

namespace Tests.Games
{
	public class IceCrackerTests
	{
		[Fact]
		public void CrackingEachDotWithTheStickOfItsColourEndsGood()
		{
			Play.Scene("IceCracker");
			for (int s = 1; s <= 5; s++) {
				Play.Do("click stick" + s);
				for (int d = 1; d <= 12; d++)
					if (GameObject.Find("dot" + d) != null && Play.Frame("dot" + d) == Play.Frame("stick" + s))
						Play.Do("click dot" + d, "wait 1");
			}
			Assert.Equal(1, Play.Result);
		}

		[Fact]
		public void ThreeDifferentWrongDotsEndBadWhileASecondTapOnOneCostsNothing()
		{
			Play.Scene("IceCracker");
			Play.Do("click stick1");
			int wrong = 0;
			// Dots of stick1's frame are passed over, so only wrong ones are tapped.
			for (int d = 1; wrong < 3; d++) {
				if (Play.Frame("dot" + d) == Play.Frame("stick1"))
					continue;
				Play.Do("click dot" + d, "click dot" + d);
				if (++wrong < 3)
					Assert.Equal(3 - wrong, Play.Lives());
				Assert.Equal(wrong < 3 ? -1 : 0, Play.Result);
			}
		}
	}
}
