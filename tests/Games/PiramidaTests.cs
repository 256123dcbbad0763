/*
 * Drives the Piramida scene through typed commands and checks its end state. Picture finds a
 * picture button that does or does not match a row's letter. The two tests use it to win after one
 * wrong check, or to lose after three wrong checks.
 */
using UnityEngine;
using Xunit;

namespace Tests.Games
{
	public class PiramidaTests
	{
		/// <summary>
		/// A picture counts as matching a row's letter when its frame index lies between
		/// From[letter] and To[letter], inclusive.
		/// </summary>
		static readonly int[] From = { 0, 7, 36, 67, 21, 14, 28, 51, 59, 44 }, To = { 6, 13, 43, 73, 27, 20, 35, 58, 66, 50 };

		/// <summary>
		/// Scans pic1, pic2 and so on, and returns the first index whose match against the row's
		/// letter equals right. The loop has no upper bound, so such a picture has to exist.
		/// </summary>
		static int Picture(int row, bool right)
		{
			uint letter = Play.Frame("letter" + (row + 1));
			for (int i = 1; ; i++)
				if ((Play.Frame("pic" + i) >= From[letter] && Play.Frame("pic" + i) <= To[letter]) == right)
					return i;
		}

		[Fact]
		public void NamingEachBrickPictureBuildsThePyramidAfterAWrongCheck()
		{
			Play.Scene("Piramida");
			// Checking twice after one wrong pick removes only the life3 icon, so the repeated
			// check costs no second life.
			Play.Do("click button" + Picture(0, false), "wait 1.1", "click check", "click check");
			Assert.Null(GameObject.Find("life3"));
			Assert.NotNull(GameObject.Find("life2"));
			// The bricks are five for row 0, four for row 1, two for row 2 and one for row 3. The
			// twelfth brick uses lastButton instead of a numbered button.
			int[] rows = { 0, 0, 0, 0, 0, 1, 1, 1, 1, 2, 2, 3 };
			for (int brick = 0; brick < 12; brick++)
				Play.Do("click " + (brick == 11 ? "lastButton" : "button") + Picture(rows[brick], true), "wait 1.1", "click check", "wait 2.2");
			Assert.Equal(1, Play.Result);
		}

		[Fact]
		public void ThreeWrongChecksEndBad()
		{
			Play.Scene("Piramida");
			for (int i = 0; i < 3; i++)
				Play.Do("click button" + Picture(0, false), "wait 1.1", "click check");
			Assert.Equal(0, Play.Result);
		}
	}
}
