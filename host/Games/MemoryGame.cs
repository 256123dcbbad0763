// Scene of MemoryGame: three levels of face-down cards (4, 6, 8) over picture cards of 40 frames, nano's animator (back to idle after good_nano), a white fader, an effect prefab.
using UnityEngine;

namespace Host
{
	static class MemoryGameScene
	{
		static void Level(MemoryGame game, int index, GameObject[] backs, GameObject[] fronts)
		{
			GameObject level = game.lvls[index] = Build.Obj("lvl" + (index + 1));
			// Six cards use 3 columns, and any other count uses 4. With 8 cards, for example, the
			// backs fill x -3 to 3 in rows at y 1 and -1.
			int columns = backs.Length == 6 ? 3 : 4;
			for (int i = 0; i < backs.Length; i++) {
				float x = -3f + 2f * (i % columns), y = 1f - 2f * (i / columns);
				fronts[i] = Build.Frames(Build.Obj("front" + (i + 1), level, x, y), Build.Names("pic", 0, 40));
				backs[i] = Build.Obj("back" + (i + 1), level, x, y);
				// Backs draw at order 1, above the fronts at order 0. Only the backs get a box
				// collider.
				Build.Sprite(backs[i], 1);
				Build.Box(backs[i], 1.5f, 1.5f);
			}
		}

		[Scene("MemoryGame")]
		static void Build_()
		{
			Build.Camera();
			MemoryGame game = Build.Obj<MemoryGame>("SCRIPT");
			Level(game, 0, game.lvl1Back, game.lvl1Front);
			Level(game, 1, game.lvl2Back, game.lvl2Front);
			Level(game, 2, game.lvl3Back, game.lvl3Front);
			// The nano object has an idle clip and a good clip. The good clip calls backToIdle
			// when it ends, and BackToIdleGame2 is given the same animator.
			game.animator = Build.Animator(Build.Obj("nano", null, 6f, -3f), Build.Anim("idle_nano", 2f), Build.Anim("good_nano", 1f, "backToIdle"));
			Build.Add<BackToIdleGame2>(game.animator.gameObject).animator = game.animator;
			// The white fader starts inactive and fully transparent at order 10.
			game.white = Build.Sprite(Build.Off(Build.Obj("white")), 10);
			game.white.color = new Color(1f, 1f, 1f, 0f);
			game.effect = Build.Prefab("effect");
			game.bg = Build.Clip("bg", 30f);
			game.goodFX = Build.Clip("good");
			// One clip for each of the 40 picture frames.
			for (int i = 0; i < 40; i++)
				game.hangok[i] = Build.Clip("word" + i, 0.8f);
		}
	}
}
