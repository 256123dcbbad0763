/*
 * Checks that picking the frame whose shown picture matches the game's correctName ends well
 * despite one wrong pick, and that three wrong picks end badly.
 */
using UnityEngine;
using SelbeRio.Visual;
using Xunit;

namespace Tests.Games
{
	public class NoGoodIdeasGameTests
	{
		static bool Asked(int frame)
		{
			string shown = GameObject.Find("frame" + frame).GetComponentInChildren<ObjectSequence>().CurrentChild.name;
			return shown == Object.FindObjectOfType<NoGoodIdeasGame>().correctName;
		}

		[Fact]
		public void PickingTheAskedPictureEachTimeEndsGoodDespiteOneWrongPick()
		{
			Play.Scene("NoGoodIdeasGame");
			int wrong = Asked(1) ? 2 : 1;
			// The second ok is pressed to move past the wrong answer; only life3 must vanish.
			Play.Do("click frame" + wrong, "click ok", "click ok");
			Assert.Null(GameObject.Find("life3"));
			Assert.NotNull(GameObject.Find("life2"));
			for (int q = 0; q < 10 && Play.Result == -1; q++) {
				int f = 1;
				while (!Asked(f))
					f++;
				Play.Do("click frame" + f, "click ok", "wait 1.6");
			}
			Assert.Equal(1, Play.Result);
		}

		[Fact]
		public void ThreeWrongPicturesEndBad()
		{
			Play.Scene("NoGoodIdeasGame");
			for (int f = 1; f <= 4; f++)
				if (!Asked(f))
					Play.Do("click frame" + f, "click ok");
			Assert.Equal(0, Play.Result);
		}
	}
}
