// Scene of Ghicitoare: four pictures of 14 frames each, a replay button, the nano character's animator, a white overlay, 14 word clips, lives.
using UnityEngine;

namespace Host
{
	static class GhicitoareScene
	{
		[Scene("Ghicitoare")]
		static void Build_()
		{
			Build.Camera();
			Ghicitoare game = Build.Obj<Ghicitoare>("SCRIPT");
			for (int i = 0; i < 4; i++) {
				// The four pictures step 3 from x -4.5. Each has the 14 word frames at order 1 and
				// a 2.6 square box.
				game.pictures[i] = Build.Frames(Build.SpriteBox("picture" + (i + 1), null, -4.5f + 3f * i, -1.5f, 2.6f, 2.6f), Build.Names("word", 0, 14), 1);
			}
			game.reloadSound = Build.SpriteBox("reloadSound", null, 7f, 3.5f, 1f, 1f);
			GameObject nano = Build.Obj("nano", null, -6.5f, 2.5f);
			Build.Sprite(nano);
			// The good and bad clips both fire backToIdle when their 1 second ends. The
			// NanoBackToIdle component gets the same animator and the game.
			game.animator = Build.Animator(nano, Build.Anim("idle_nano", 2f), Build.Anim("good_nano", 1f, "backToIdle"), Build.Anim("bad_nano", 1f, "backToIdle"));
			NanoBackToIdle back = Build.Add<NanoBackToIdle>(nano);
			back.animator = game.animator;
			back.reference = game;
			// The white overlay starts inactive and fully transparent at order 5.
			game.white = Build.Sprite(Build.Off(Build.Obj("white")), 5);
			game.white.color = new Color(1f, 1f, 1f, 0f);
			game.effect = Build.Prefab("effect");
			// Clip i goes with frame word i. Lengths run from 1.0 to 1 + 1.3 = 2.3 seconds.
			for (int i = 0; i < 14; i++)
				game.hangok[i] = Build.Clip("word" + i, 1f + 0.1f * i);
			game.bg = Build.Clip("bg", 30f);
			game.goodFX = Build.Clip("good");
			game.badFX = Build.Clip("bad");
			game.lifeHUD = Build.Lives(-7f, 4.5f);
		}
	}
}
