/*
 * Checks the guessing game: Word reads the name of the playing clip starting with word, and
 * Picture finds the picture whose shown child does or does not match it, passing over skip
 * matches. A right pick five times ends well and three wrong picks end badly.
 */
using UnityEngine;
using SelbeRio.Sound;
using SelbeRio.Visual;
using Xunit;

namespace Tests.Games
{
	public class GhicitoareTests
	{
		static string Word()
		{
			foreach (AudibleSound sound in SoundManager.getInstance().currentlyPlayingSounds)
				if (sound.Sound.Clip.name.StartsWith("word"))
					return sound.Sound.Clip.name;
			return null;
		}

		static string Picture(string word, bool right, int skip = 0)
		{
			for (int i = 1; i <= 4; i++)
				if ((GameObject.Find("picture" + i).GetComponent<ObjectSequence>().CurrentChild.name == word) == right && skip-- == 0)
					return "picture" + i;
			return null;
		}

		[Fact]
		public void PickingThePictureOfTheSpokenWordFiveTimesEndsGood()
		{
			Play.Scene("Ghicitoare");
			string word = Word(), wrong = Picture(word, false);
			// The same wrong picture is tapped twice with a pause, after which two lives must be
			// left.
			Play.Do("wait 1.5", "click " + wrong, "wait 1.5", "click " + wrong);
			Assert.Equal(2, Play.Lives());
			for (int round = 0; round < 5; round++) {
				Play.Do("click " + Picture(word, true), "wait 2.3");
				// The next word is read after the answer and before it is asked.
				word = Word();
				Play.Do("wait 2.2");
			}
			Assert.Equal(1, Play.Result);
		}

		[Fact]
		public void ThreeWrongPicturesEndBad()
		{
			Play.Scene("Ghicitoare");
			string word = Word();
			for (int i = 0; i < 3; i++)
				Play.Do("wait 1.5", "click " + Picture(word, false, i));
			Assert.Equal(0, Play.Result);
		}
	}
}
