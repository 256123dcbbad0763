/*
 * Plays the face scene at levels 0 and 1: three right matches, then three rounds that tap each
 * face of the family under the arrow and pick the count. It also checks that three wrong faces end
 * badly while a repeated wrong tap costs nothing. Down builds a click on a face-down card that
 * matches the face-up one or not.
 */
using System.Globalization;
using System.Linq;
using SelbeRio.Interface;
using UnityEngine;
using Xunit;

namespace Tests.Games
{
	public class FaceMatchNewTests
	{
		static readonly string[] Families = { "red", "brown", "yellow" };

		static string Down(bool right, bool last = false)
		{
			GameObject ask = Enumerable.Range(0, 3).Select(i => GameObject.Find("faceUp" + i)).First(f => f != null);
			var faces = Enumerable.Range(0, 3).Select(i => GameObject.Find("faceDown" + i)).Where(f => (Play.Frame(f) == Play.Frame(ask)) == right);
			return "click " + (last ? faces.Last() : faces.First()).name;
		}

		[Theory, InlineData(0), InlineData(1)]
		public void MatchingFacesThenCountingEachFamilyEndsGood(int level)
		{
			DificultyLevel.SelectedDifficulty = level;
			Play.Scene("FaceMatchNew");
			for (int q = 0; q < 3; q++)
				Play.Do(Down(true));
			for (int round = 0; round < 3; round++) {
				float arrowX = GameObject.Find("arrow").transform.position.x;
				int family = Enumerable.Range(0, 3).First(f => Mathf.Abs(GameObject.Find(Families[f] + "Family").transform.position.x - arrowX) < 0.3f);
				// Frames come nine to a family in the order of Families, so frames 9 to 17 belong
				// to the second one.
				var faces = Engine.RootObjects().Where(o => o.name == "face(Clone)" && Play.Frame(o) / 9 == family).ToList();
				foreach (GameObject face in faces) {
					// Faces farther out than 8.5 are scrolled into reach first.
					while (Mathf.Abs(face.transform.position.x) > 8.5f)
						Play.Do(face.transform.position.x > 0f ? "click rightArrow" : "click leftArrow", "wait 0.3");
					Play.Do(string.Format(CultureInfo.InvariantCulture, "move {0} {1}", face.transform.position.x, face.transform.position.y), "down", "up");
				}
				Play.Do("wait 0.5");
				Assert.Equal(1, Play.TweensAtOnce("arrow", 1.3f));
				// The count buttons appear to count from zero, so four faces take smallNr3.
				Play.Do("click smallNr" + (faces.Count - 1), "wait 1.2");
			}
			// Put back before the assertion so a failing test does not leave level 1 for the next
			// one.
			DificultyLevel.SelectedDifficulty = 0;
			Assert.Equal(1, Play.Result);
		}

		[Fact]
		public void ThreeWrongFacesEndBadAndASecondTapCostsNothing()
		{
			DificultyLevel.SelectedDifficulty = 0;
			Play.Scene("FaceMatchNew");
			Play.Do(Down(false), Down(false));
			Assert.Equal(2, Play.Lives());
			Play.Do(Down(false, true), Down(true), Down(false));
			Assert.Equal(0, Play.Result);
		}
	}
}
