/*
 * Plays the dresser scene by clicking visible dresses of one frame parity and scrolling down when
 * none is left, and checks that three wrong dresses end it badly while a repeated tap costs no
 * life.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests.Games
{
	public class CavalerDresserTests
	{
		static List<GameObject> Visible()
		{
			return Enumerable.Range(0, 28).Select(k => GameObject.Find("dress" + k)).Where(b => Mathf.Abs(b.transform.position.y) < 4.5f).ToList();
		}

		[Fact]
		public void FourteenRightDressesEndGood()
		{
			Play.Scene("CavalerDresser");
			Play.Do("wait 3");
			// 2 means either parity will do, since no pick has been judged yet.
			uint want = 2;
			List<GameObject> clicked = new List<GameObject>();
			for (int i = 0; i < 100 && Play.Result < 0; i++) {
				GameObject button = Visible().FirstOrDefault(b => !clicked.Contains(b) && (want == 2 || Play.Frame(b) % 2 == want));
				if (button == null) {
					Play.Do("click arrowDown", "wait 0.3");
					continue;
				}
				clicked.Add(button);
				Play.Do("click " + button.name);
				// A big dress appearing means the pick was right, so keep its parity; otherwise
				// switch to the other one, e.g. frame 5 without bigDress5 makes want 0.
				want = GameObject.Find("bigDress" + Play.Frame(button)) != null ? Play.Frame(button) % 2 : 1 - Play.Frame(button) % 2;
			}
			Assert.Equal(1, Play.Result);
		}

		[Fact]
		public void ThreeWrongDressesEndBadAndASecondTapCostsNothing()
		{
			Play.Scene("CavalerDresser");
			Play.Do("wait 3");
			List<GameObject> visible = Visible();
			Play.Do("click " + visible[0].name);
			// If no life was lost the first pick was right, so the wrong parity is the opposite
			// one.
			uint wrong = Play.Lives() == 3 ? 1 - Play.Frame(visible[0]) % 2 : Play.Frame(visible[0]) % 2;
			List<GameObject> bad = visible.Skip(1).Where(b => Play.Frame(b) % 2 == wrong).ToList();
			int lives = Play.Lives();
			Play.Do("click " + bad[0].name, "click " + bad[0].name);
			Assert.Equal(lives - 1, Play.Lives());
			Play.Do("click " + bad[1].name, "click " + bad[2].name);
			Assert.Equal(0, Play.Result);
		}
	}
}
