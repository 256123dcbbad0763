// Scene of TissueColor: a small sample tissue, a big tissue to dress alike, four category buttons with five options each sliding in from the right, a done button, lives.
using UnityEngine;

namespace Host
{
	static class TissueColorScene
	{
		/// <summary>
		/// Makes five children named kind0 to kind4 under the given tissue, each passed through
		/// Build.Off. Small and big tissue get the same three sets, so index i names the same layer
		/// on both.
		/// </summary>
		static GameObject[] Layers(GameObject tissue, string kind)
		{
			GameObject[] layers = new GameObject[5];
			for (int i = 0; i < 5; i++) {
				layers[i] = Build.Off(Build.Obj(kind + i, tissue));
				Build.Sprite(layers[i], 1);
			}
			return layers;
		}

		/// <summary>
		/// Five buttons in a column at x 10.8, 1.6 apart: y 3.2, 1.6, 0, -1.6, -3.2, centred on the
		/// white backing at (10.8, 0). All four categories reuse these same spots.
		/// </summary>
		static GameObject[] Options(string kind)
		{
			GameObject[] buttons = new GameObject[5];
			for (int i = 0; i < 5; i++)
				buttons[i] = Build.SpriteBox(kind + i, null, 10.8f, 3.2f - 1.6f * i, 1.2f, 1.2f);
			return buttons;
		}

		[Scene("TissueColor")]
		static void Build_()
		{
			Build.Camera();
			TissueColor game = Build.Obj<TissueColor>("SCRIPT");
			game.smallTissue = Build.Obj("smallTissue", null, -6.5f, 2.5f);
			Build.Sprite(game.smallTissue);
			Build.Add<_2dxFX_Color>(game.smallTissue);
			game.smallTissueGeom = Layers(game.smallTissue, "geom");
			game.smallTissueFlower = Layers(game.smallTissue, "flower");
			game.smallTissueSide = Layers(game.smallTissue, "side");
			game.bigTissue = Build.Obj("bigTissue", null, -1f, -0.5f);
			Build.Sprite(game.bigTissue);
			// The big tissue's colour effect starts at white, while the small one keeps the
			// effect's own starting colour.
			Build.Add<_2dxFX_Color>(game.bigTissue)._Color = Color.white;
			game.bigTissueGeom = Layers(game.bigTissue, "geom");
			game.bigTissueFlower = Layers(game.bigTissue, "flower");
			game.bigTissueSide = Layers(game.bigTissue, "side");
			game.whiteBgForButtons = Build.Obj("whiteBgForButtons", null, 10.8f, 0f);
			Build.Sprite(game.whiteBgForButtons, -1);
			game.colorBtn = Options("color");
			// Tints colour button i with game.tissueColor[i], so that list must already hold at
			// least five colours when the scene is built.
			for (int i = 0; i < 5; i++)
				game.colorBtn[i].GetComponent<SpriteRenderer>().color = game.tissueColor[i];
			game.geomBtn = Options("geomBtn");
			game.flowerBtn = Options("flowerBtn");
			game.sideBtn = Options("sideBtn");
			// The four category buttons stand in a column at x 8.3, y 3, 1, -1, -3, just left of
			// the option column.
			game.bigColorBtn = Build.SpriteBox("bigColorBtn", null, 8.3f, 3f, 1.6f, 1.6f);
			game.bigGeomBtn = Build.SpriteBox("bigGeomBtn", null, 8.3f, 1f, 1.6f, 1.6f);
			game.bigFlowerBtn = Build.SpriteBox("bigFlowerBtn", null, 8.3f, -1f, 1.6f, 1.6f);
			game.bigSideBtn = Build.SpriteBox("bigSideBtn", null, 8.3f, -3f, 1.6f, 1.6f);
			game.doneBtn = Build.SpriteBox("doneBtn", null, 3.5f, -4f, 1.6f, 1f);
			game.effect = Build.Prefab("effect");
			game.bg = Build.Clip("bg", 30f);
			game.goodFX = Build.Clip("good");
			game.badFX = Build.Clip("bad");
			game.clickFX = Build.Clip("click", 0.2f);
			game.lifeHUD = Build.Lives(-7f, 4.5f);
		}
	}
}
