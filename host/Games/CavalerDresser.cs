// Scene of the knight-dressing game: a scrolling grid of 28 dress buttons, the big knight, the rival's small figures, a clock.
using UnityEngine;

namespace Host
{
	static class CavalerDresserScene
	{
		[Scene("CavalerDresser")]
		static void Build()
		{
			Host.Build.Camera();
			CavalerDresser game = Host.Build.Obj<CavalerDresser>("SCRIPT");
			game.bg = Host.Build.Clip("bg", 60f);
			game.goodFX = Host.Build.Clip("goodFX");
			game.badFX = Host.Build.Clip("badFX");
			game.clickFX = Host.Build.Clip("clickFX", 0.2f);
			// Two 2.5-second clips, red first, then blue.
			game.hangok = Host.Build.Clips(2.5f, "question_red", "question_blue");

			// Four columns from i % 4 and rows from i / 4. For example, i = 5 sits at x 0.5 + 2 =
			// 2.5, y 2.5 - 2.98 = -0.48. Every button has 28 frames with a blur effect on each.
			for (int i = 0; i < 28; i++) {
				GameObject button = Host.Build.SpriteBox("dress" + i, null, 0.5f + 2f * (i % 4), 2.5f - 2.98f * (i / 4), 1.8f, 2.6f);
				game.dressButtons[i] = Host.Build.Frames(button, Host.Build.Names("frame", 0, 28), 0, frame => Host.Build.Add<_2dxFX_Blur>(frame));
				// All 28 big dress pieces share the knight's spot at (-5, 0). Sorting order 1
				// draws them above order-0 sprites.
				game.bigCavalerDress[i] = Host.Build.Obj("bigDress" + i, null, -5f, 0f);
				Host.Build.Sprite(game.bigCavalerDress[i], 1);
			}
			// Each red and blue figure pair shares a spot. The spots step 0.6 from x -8.5, so the
			// fourteenth is at -8.5 + 7.8 = -0.7.
			for (int i = 0; i < 14; i++) {
				game.smallRed[i] = Host.Build.Obj("smallRed" + i, null, -8.5f + 0.6f * i, -4.3f);
				game.smallBlue[i] = Host.Build.Obj("smallBlue" + i, null, -8.5f + 0.6f * i, -4.3f);
				Host.Build.Sprite(game.smallRed[i]);
				Host.Build.Sprite(game.smallBlue[i]);
			}

			game.effect = Host.Build.Prefab("sparkle");
			game.replayHang = Host.Build.SpriteBox("replay", null, -8.5f, 4.2f, 1f, 1f);
			game.arrowUp = Host.Build.SpriteBox("arrowUp", null, 8.6f, 3.5f, 1f, 1f);
			game.arrowDown = Host.Build.SpriteBox("arrowDown", null, 8.6f, -3.5f, 1f, 1f);
			game.clock = Host.Build.Obj("clock", null, -1.5f, 4.2f);
			Host.Build.Sprite(game.clock);
			game.sparklePosition = Host.Build.Obj("sparklePosition", null, -5f, 0f);

			game.lifeHUD = Host.Build.Lives(6f, 4.5f);
		}
	}
}
