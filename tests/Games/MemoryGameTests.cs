/*
 * Checks that a mismatch turns both cards back and that pairing every card over three levels ends
 * well.
 */
using UnityEngine;
using Xunit;

namespace Tests.Games
{
	public class MemoryGameTests
	{
		[Fact]
		public void AMismatchTurnsBackAndPairingAllCardsOfThreeLevelsEndsGood()
		{
			Play.Scene("MemoryGame");
			// Cards pair by frame f and f ^ 1, e.g. 4 and 5, so the wrong pick is the card that
			// doesn't pair with card 1.
			int wrong = Play.Frame("front2") == (Play.Frame("front1") ^ 1) ? 3 : 2;
			Play.Do("click back1", "click back" + wrong, "wait 1.2");
			Assert.NotNull(GameObject.Find("back1"));
			Assert.NotNull(GameObject.Find("back" + wrong));
			for (int level = 0; level < 3; level++) {
				for (int i = 1; GameObject.Find("front" + i) != null; i++)
					for (int j = i + 1; GameObject.Find("back" + i) != null && GameObject.Find("front" + j) != null; j++)
						if (Play.Frame("front" + j) == (Play.Frame("front" + i) ^ 1))
							Play.Do("click back" + i, "click back" + j, "wait 0.7");
				Play.Do("wait 3");
			}
			Assert.Equal(1, Play.Result);
		}
	}
}
