/*
 * Turns each skewer by clicking at its X while its load bar has moved 0.15 to 1.4 past its From
 * start, and checks that double turns burn a life per skewer and end the game badly.
 */
using UnityEngine;
using Xunit;

namespace Tests.Games
{
	public class FrigaruieMainTests
	{
		static readonly float[] X = { -5.1f, 0.57f, 6.24f }, From = { -7.129f, -0.897f, 5.279f };

		static void Turn(int i)
		{
			Play.Do("move " + X[i] + " -3.36", "down", "up");
		}

		[Fact]
		public void TurningEachSkewerWhileItsBarIsInTheWindowFifteenTimesEndsGood()
		{
			Play.Scene("FrigaruieMain");
			for (int n = 0; n < 300 && Play.Result == -1; n++) {
				for (int i = 0; i < 3 && Play.Result == -1; i++) {
					float bar = GameObject.Find("loadBar" + (i + 1)).transform.position.x - From[i];
					if (bar > 0.15f && bar < 1.4f)
						Turn(i);
				}
				Play.Do("wait 0.2");
			}
			Assert.Equal(1, Play.Result);
		}

		[Fact]
		public void TurningEachSkewerTwiceAtOnceBurnsThemAndEndsBad()
		{
			Play.Scene("FrigaruieMain");
			Play.Do("wait 1.5");
			for (int i = 0; i < 3; i++) {
				Turn(i);
				Turn(i);
				if (i < 2)
					Assert.Equal(2 - i, Play.Lives());
				Assert.Equal(i < 2 ? -1 : 0, Play.Result);
			}
		}
	}
}
