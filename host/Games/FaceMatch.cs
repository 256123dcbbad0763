// Scene of the first face game: three top faces and three bottom faces, the three families, a row of 27 faces with scroll arrows.
using UnityEngine;

namespace Host
{
	static class FaceMatchScene
	{
		[Scene("FaceMatch")]
		static void Build()
		{
			Host.Build.Camera();
			FaceMatch game = Host.Build.Obj<FaceMatch>("SCRIPT");
			game.bg = Host.Build.Clip("bg", 60f);
			game.goodFX = Host.Build.Clip("goodFX");
			game.badFX = Host.Build.Clip("badFX");
			game.clickFX = Host.Build.Clip("clickFX", 0.2f);
			game.goodClickEffect = Host.Build.Prefab("goodClickEffect");
			game.goodPers = Host.Build.Prefab("goodPers");

			// X positions of the three top faces. Each board and number sits 2.2 to the right of
			// its face, at y 3.6.
			float[] slots = { -6.06f, 0.44f, 6.41f };
			for (int i = 0; i < 3; i++) {
				// Top faces get a Negative effect on each family frame and no collider. Bottom
				// faces sit at x -4.4, 0 and 4.4, each with a 3 by 2.5 box.
				game.firstFacesUp[i] = FaceMatchNewScene.Seq("firstFaceUp" + i, null, slots[i], 1.1f, FaceMatchNewScene.Families, negative: true);
				game.firstFacesDown[i] = FaceMatchNewScene.Seq("firstFaceDown" + i, null, -4.4f + 4.4f * i, -3.5f, FaceMatchNewScene.Families, 3f, 2.5f);
				game.backBoard[i] = FaceMatchNewScene.Sprite("backBoard" + i, null, slots[i] + 2.2f, 3.6f);
				game.numbers[i] = FaceMatchNewScene.Seq("number" + i, null, slots[i] + 2.2f, 3.6f, FaceMatchNewScene.Digits);
			}
			// The families and their people arrays are filled in red, brown, yellow order,
			// matching Families.
			FaceMatchNewScene.Family(game.allPeoples, new[] { game.redPeople, game.brownPeople, game.yellowPeople });
			// The 27 faces step 4.41 from x -11.12, so the last is at -11.12 + 114.66 = 103.54.
			// Each holds all 27 member frames with the Negative effect and a 3.5 by 2.5 box.
			for (int i = 0; i < 27; i++)
				game.allFacesDown[i] = FaceMatchNewScene.Seq("face" + i, null, -11.12f + 4.41f * i, -4f, FaceMatchNewScene.Members, 3.5f, 2.5f, true);

			// The arrow starts above the first slot.
			game.arrow = FaceMatchNewScene.Sprite("arrow", null, slots[0], 3.65f);
			game.leftArrow = Host.Build.SpriteBox("leftArrow", null, -8.8f, -4f, 0.8f, 1.5f);
			game.rightArrow = Host.Build.SpriteBox("rightArrow", null, 8.8f, -4f, 0.8f, 1.5f);
			game.lifeHUD = Host.Build.Lives(-8.5f, -1.5f);
		}
	}
}
