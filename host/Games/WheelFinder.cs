// Scene of WheelFinder: four rows of four small (clickable) and four big wheels, a check mark per row, lives.
using UnityEngine;

namespace Host
{
	static class WheelFinderScene
	{
		/// <summary>
		/// Only small wheels get the HSV effect on every frame child, a 0.8 box and WheelInitPos;
		/// big wheels are plain frame sequences.
		/// </summary>
		static GameObject Wheel(string name, float x, float y, bool small)
		{
			GameObject wheel = Build.Frames(Build.Obj(name, null, x, y), Build.Names("f", 0, 5), 0, frame => { if (small) Build.Add<_2dxFX_HSV>(frame); });
			if (small) {
				Build.Box(wheel, 0.8f, 0.8f);
				Build.Add<WheelInitPos>(wheel);
			}
			return wheel;
		}

		[Scene("WheelFinder")]
		static void Build_()
		{
			Build.Camera();
			WheelFinder game = Build.Obj<WheelFinder>("SCRIPT");
			GameObject[][] small = new GameObject[4][], big = new GameObject[4][];
			for (int r = 0; r < 4; r++) {
				small[r] = new GameObject[4];
				big[r] = new GameObject[4];
				// Rows sit at y 3, 1, -1, -3; small wheels stand 1 apart from x -7, and big ones
				// 1.5 apart from x -1.
				float y = 3f - 2f * r;
				for (int i = 0; i < 4; i++) {
					small[r][i] = Wheel("small" + (r + 1) + "_" + (i + 1), -7f + i, y, true);
					big[r][i] = Wheel("big" + (r + 1) + "_" + (i + 1), -1f + 1.5f * i, y, false);
				}
				// The first row's check is "bifa_ok" and later rows are "bifa_ok (1)" to "bifa_ok
				// (3)"; game.checkButton must already hold four slots.
				game.checkButton[r] = Build.SpriteBox(r == 0 ? "bifa_ok" : "bifa_ok (" + r + ")", null, 7f, y, 0.8f, 0.8f);
			}
			game.smallWheels1 = small[0]; game.smallWheels2 = small[1]; game.smallWheels3 = small[2]; game.smallWheels4 = small[3];
			game.bigWheels1 = big[0]; game.bigWheels2 = big[1]; game.bigWheels3 = big[2]; game.bigWheels4 = big[3];
			// These two objects share the heights of rows 1 and 3.
			game.deDeselectat = new[] { Build.Obj("rail1", null, -2f, 3f), Build.Obj("rail3", null, -2f, -1f) };
			game.effect = Build.Prefab("effect");
			game.bg = Build.Clip("bg", 30f);
			game.goodFX = Build.Clip("good");
			game.badFX = Build.Clip("bad");
			game.clickFX = Build.Clip("click", 0.2f);
			game.lifeHUD = Build.Lives(-7f, 4.5f);
		}
	}
}
