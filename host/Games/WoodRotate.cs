// Scene of WoodRotate: ten levels, each a wood log on a sloping ledge, a gap of grass blocks to make solid, a grass wall, the house, the fall-out zone; reload button, lives.
using UnityEngine;

namespace Host
{
	static class WoodRotateScene
	{
		/// <summary>
		/// A sprite box turned by angle degrees about z; the default 0 leaves it level.
		/// </summary>
		static GameObject Block(string name, GameObject level, float x, float y, float w, float h, float angle = 0f)
		{
			GameObject block = Build.SpriteBox(name, level, x, y, w, h);
			block.transform.eulerAngles = new Vector3(0f, 0f, angle);
			return block;
		}

		[Scene("WoodRotate")]
		static void Build_()
		{
			Build.Camera();
			WoodRotate game = Build.Obj<WoodRotate>("SCRIPT");
			game.reloadBtn = Build.SpriteBox("reload", null, 7.5f, 4.3f, 1f, 1f);
			game.white = Build.Sprite(Build.Off(Build.Obj("white")), 10);
			game.white.color = new Color(1f, 1f, 1f, 0f);
			game.bg = Build.Clip("bg", 30f);
			game.goodFX = Build.Clip("good");
			game.badFX = Build.Clip("bad");
			AudioClip click = Build.Clip("click", 0.2f);
			GameObject stars = Build.Prefab("stars");
			game.lifeHUD = Build.Lives(-8f, 4.5f);
			for (int i = 0; i < 10; i++) {
				GameObject level = game.levels[i] = Build.Obj("level" + (i + 1));
				// Only the first level skips Build.Off.
				if (i > 0)
					Build.Off(level);
				GameObject wood = game.circles[i] = Build.Obj("wood", level, -7.6f, 2.3f);
				Build.Sprite(wood);
				Build.Circle(wood, 0.5f);
				// A non-kinematic body, so gravity moves the log; the position it starts from is
				// kept by InitPosSaver.
				Build.Add<Rigidbody2D>(wood);
				Build.Add<InitPosSaver>(wood);
				// The ledge is tilted -5 degrees, which is clockwise, so its right end is lower
				// and it slopes toward the grass blocks.
				Block("ground", level, -5.5f, 1f, 5.5f, 1f, -5f);
				for (int g = 0; g < 4; g++) {
					// Grass blocks 1 to 3 lie flat, 2 apart, at x -1.7, 0.3 and 2.3; block 4
					// stands upright at x 3.1 as a 0.4-by-1.6 wall. All of them share one click
					// clip.
					GameObject grass = g < 3 ? Block("grass" + (g + 1), level, -1.7f + 2f * g, 0.9f, 2f, 0.6f) : Block("grass4", level, 3.1f, 2f, 0.4f, 1.6f);
					Build.Add<_2dxFX_ColorRGB>(grass);
					GrassBehavior behavior = Build.Add<GrassBehavior>(grass);
					behavior.reference = game;
					behavior.clickFX = click;
				}
				TouchingTheHouse house = Build.Add<TouchingTheHouse>(Block("house", level, 4f, 1.5f, 1.2f, 2.4f));
				// The code relies on SpriteBox having added a BoxCollider2D, which is made a
				// trigger here; one stars prefab serves every level.
				house.GetComponent<BoxCollider2D>().isTrigger = true;
				house.reference = game;
				house.white = game.white;
				house.effect = stars;
				// A 30-wide trigger strip at y -6 under the level.
				SlippedOut fall = Build.Add<SlippedOut>(Block("out", level, 0f, -6f, 30f, 1f));
				fall.GetComponent<BoxCollider2D>().isTrigger = true;
				fall.reference = game;
			}
		}
	}
}
