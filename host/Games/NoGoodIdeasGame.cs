// Scene of NoGoodIdeasGame: four picture frames of 27 named pictures ("say_ask"), OK and replay buttons, lives, an effect prefab.
using UnityEngine;
using SelbeRio.Visual;

namespace Host
{
	static class NoGoodIdeasGameScene
	{
		[Scene("NoGoodIdeasGame")]
		static void Build_()
		{
			Build.Camera();
			NoGoodIdeasGame game = Build.Obj<NoGoodIdeasGame>("SCRIPT");
			game.pictureFrames = new GameObject[4];
			// Frames step 3 from x -4.5, each with a 2.5 square box. The pictures child gets its
			// ObjectSequence before its 27 children are added, the reverse of the order
			// Build.Frames uses.
			for (int i = 0; i < 4; i++) {
				GameObject frame = game.pictureFrames[i] = Build.Obj("frame" + (i + 1), null, -4.5f + 3f * i, 0.5f);
				Build.Sprite(frame);
				Build.Box(frame, 2.5f, 2.5f);
				GameObject pictures = Build.Obj("pictures", frame);
				Build.Add<ObjectSequence>(pictures);
				for (int k = 0; k < 27; k++)
					Build.Sprite(Build.Obj("say" + k + "_ask" + k, pictures), 1);
			}
			game.okBtn = Build.SpriteBox("ok", null, 3f, -3.5f, 1.5f, 1f);
			game.replayBtn = Build.SpriteBox("replay", null, -3f, -3.5f, 1.5f, 1f);
			// Index k pairs the ask and say clips with the picture named say k _ask k. Ask clips
			// are 1.2 seconds and say clips 0.8.
			for (int k = 0; k < 27; k++) {
				game.hangok_to_ask[k] = Build.Clip("ask" + k, 1.2f);
				game.hangok_to_say[k] = Build.Clip("say" + k, 0.8f);
			}
			game.bg = Build.Clip("bg", 30f);
			game.goodFX = Build.Clip("good");
			game.badFX = Build.Clip("bad");
			game.effect = Build.Prefab("effect");
			game.lifeHUD = Build.Lives(-7f, 4.5f);
		}
	}
}
