/*
 * Tests the TissueColor scene. Pick opens a category menu, chooses an option and closes the menu
 * again. The tests use it to dress the tissue and win after a wrong check, and to lose through
 * changed checks. A third test checks that menus opened in quick succession still close back into
 * place.
 */
using UnityEngine;
using Xunit;

namespace Tests.Games
{
	public class TissueColorTests
	{
		static void Pick(string category, string option)
		{
			// Each open and each close is followed by a 0.3 s wait, while the second test clicks
			// without that wait.
			Play.Do("click " + category, "wait 0.3", "click " + option, "click " + category, "wait 0.3");
		}

		[Fact]
		public void DressingTheTissueLikeTheSampleWinsAfterAWrongCheck()
		{
			Play.Scene("TissueColor");
			// This first check, made before any choice, is the wrong one. After the correct check
			// the result is still −1 at one second and becomes 1 only at two seconds.
			Play.Do("click doneBtn");
			Pick("bigColorBtn", "color1");
			Pick("bigGeomBtn", "geomBtn0");
			Pick("bigFlowerBtn", "flowerBtn2");
			Pick("bigSideBtn", "sideBtn3");
			Play.Do("click doneBtn", "wait 1");
			Assert.Equal(-1, Play.Result);
			Play.Do("wait 1");
			Assert.Equal(1, Play.Result);
		}

		[Fact]
		public void AMenuOpenedWhileAnotherStillClosesCanBeClosedAgain()
		{
			Play.Scene("TissueColor");
			Vector3 geom = GameObject.Find("geomBtn0").transform.position;
			// The color menu is closed with no wait, so the geometry menu opens while the color
			// menu is still closing. geomBtn0 must end where it started.
			Play.Do("click bigColorBtn", "wait 0.3", "click bigColorBtn", "click bigGeomBtn", "wait 0.3", "click bigGeomBtn", "wait 0.3");
			Assert.Equal(geom, GameObject.Find("geomBtn0").transform.position);
		}

		[Fact]
		public void OnlyAChangedTissueCostsALifeWhenCheckedAgain()
		{
			Play.Scene("TissueColor");
			// Each doubled check costs a life only on its first click. Three changed checks
			// therefore reach 0, while the unchanged repeats never count.
			Play.Do("click doneBtn", "click doneBtn");
			Pick("bigColorBtn", "color0");
			Play.Do("click doneBtn", "click doneBtn");
			Assert.Equal(-1, Play.Result);
			Pick("bigColorBtn", "color2");
			Play.Do("click doneBtn");
			Assert.Equal(0, Play.Result);
		}
	}
}
