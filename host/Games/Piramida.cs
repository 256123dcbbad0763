// Scene of Piramida: a pyramid of twelve bricks with pictures (74 frames), four side letters (10 frames), six picture buttons and six for the top brick, check and replay, a white fader, lives.
using UnityEngine;

namespace Host
{
	static class PiramidaScene
	{
		/// <summary>
		/// The frames are named f0 to f(count - 1) and drawn at order 2, above the bricks and
		/// buttons.
		/// </summary>
		static GameObject Frames(string name, float x, float y, int count)
		{
			return Build.Frames(Build.Obj(name, null, x, y), Build.Names("f", 0, count), 2);
		}

		[Scene("Piramida")]
		static void Build_()
		{
			Build.Camera();
			Piramida game = Build.Obj<Piramida>("SCRIPT");
			// Rows of 5, 4, 2 and 1 give 12 bricks, and b counts across all rows. Each row is
			// centred on x -3. For example, row 0 is at x -5.6, -4.3, -3, -1.7 and -0.4, and row 2
			// is at -3.65 and -2.35.
			int[] rows = { 5, 4, 2, 1 };
			for (int r = 0, b = 0; r < 4; r++) {
				for (int k = 0; k < rows[r]; k++, b++) {
					float x = -3f + 1.3f * (k - (rows[r] - 1) / 2f), y = -2.5f + 1.2f * r;
					game.piramidPieces[b] = Build.Obj("brick" + (b + 1), null, x, y);
					Build.Sprite(game.piramidPieces[b]);
					Build.Add<_2dxFX_GrayScale>(game.piramidPieces[b]);
					game.picOnPiramidPieces[b] = Frames("brickPic" + (b + 1), x, y, 74);
				}
				// One letter per row, at x -7.5, level with that row.
				game.sideLetters[r] = Frames("letter" + (r + 1), -7.5f, -2.5f + 1.2f * r, 10);
			}
			for (int i = 0; i < 6; i++) {
				// Three columns at x 2.5, 4.5 and 6.5, and two rows at y 1.5 and -0.5. The
				// last-level buttons lie exactly on top of the normal ones.
				float x = 2.5f + 2f * (i % 3), y = 1.5f - 2f * (i / 3);
				game.buttons[i] = Build.SpriteBox("button" + (i + 1), null, x, y, 1.6f, 1.6f);
				game.lastLvlButtons[i] = Build.SpriteBox("lastButton" + (i + 1), null, x, y, 1.6f, 1.6f);
				Build.Add<_2dxFX_ColorRGB>(game.buttons[i]);
				Build.Add<_2dxFX_ColorRGB>(game.lastLvlButtons[i]);
				game.picOnButtons[i] = Frames("pic" + (i + 1), x, y, 74);
			}
			game.checkBtn = Build.SpriteBox("check", null, 4.5f, -3f, 1.6f, 1f);
			game.reloadSoundBtn = Build.SpriteBox("replay", null, 0f, 3.5f, 1f, 1f);
			// Unlike the other faders, this white sprite starts active, though fully transparent,
			// at order 10.
			game.white = Build.Sprite(Build.Obj("white"), 10);
			game.white.color = new Color(1f, 1f, 1f, 0f);
			game.effect = Build.Prefab("effect");
			game.bg = Build.Clip("bg", 30f);
			game.goodFX = Build.Clip("good");
			game.badFX = Build.Clip("bad");
			for (int i = 0; i < 74; i++)
				game.hangok[i] = Build.Clip("picture" + i, 1f);
			// Letter clip i is named letter(i + 1), so index 0 goes with frame f0.
			for (int i = 0; i < 10; i++)
				game.letterHangok[i] = Build.Clip("letter" + (i + 1), 0.6f);
			game.lifeHUD = Build.Lives(-7f, 4.5f);
		}
	}
}
