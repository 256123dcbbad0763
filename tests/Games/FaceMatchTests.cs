/*
 * Checks that in the face scene two taps on one wrong face cost a single life, that a third wrong
 * face ends the game badly, and that after three right faces the arrow never runs more than one
 * tween at a time.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests.Games
{
	public class FaceMatchTests
	{
		static string[] Faces(bool right)
		{
			GameObject ask = Enumerable.Range(0, 3).Select(i => GameObject.Find("firstFaceUp" + i)).First(f => f != null);
			return Enumerable.Range(0, 3).Select(i => GameObject.Find("firstFaceDown" + i))
				.Where(f => (Play.Frame(f) == Play.Frame(ask)) == right)
				.Select(f => "click " + f.name).ToArray();
		}

		[Fact]
		public void ThreeWrongFacesEndBadAndASecondTapCostsNothing()
		{
			Play.Scene("FaceMatch");
			string[] wrong = Faces(false);
			// The repeated wrong[0] costs nothing, so two lives go and one is left.
			Play.Do(wrong[0], wrong[0], wrong[1]);
			Assert.Equal(1, Play.Lives());
			Play.Do(Faces(true)[0], Faces(false)[0]);
			Assert.Equal(0, Play.Result);
		}

		[Fact]
		public void TheFamilyArrowOfLevelTwoBouncesWithOneTweenAtATime()
		{
			Play.Scene("FaceMatch");
			for (int face = 0; face < 3; face++)
				Play.Do(Faces(true)[0]);
			Play.Do("wait 5");
			Assert.Equal(1, Play.TweensAtOnce("arrow", 1.3f));
		}
	}
}
