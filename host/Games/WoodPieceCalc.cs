// Scene of WoodPieceCalc: first and second term (number and wood), ten pieces to move into the total, check button, lives.
using UnityEngine;

namespace Host
{
	static class WoodPieceCalcScene
	{
		/// <summary>
		/// A frame sequence at height 3.5; frames is handed to Build.Names with a start of 1.
		/// </summary>
		static GameObject Number(string name, float x, int frames)
		{
			return Build.Frames(Build.Obj(name, null, x, 3.5f), Build.Names(string.Empty, 1, frames));
		}

		/// <summary>
		/// A row of count pieces 1.2 apart from x, so the ten total pieces span x -6 to 4.8. Only
		/// clickable rows get a 1-by-0.8 box.
		/// </summary>
		static GameObject[] Pieces(string name, int count, float x, float y, bool clickable)
		{
			GameObject[] pieces = new GameObject[count];
			for (int i = 0; i < count; i++) {
				pieces[i] = Build.Obj(name + (i + 1), null, x + 1.2f * i, y);
				Build.Sprite(pieces[i]);
				if (clickable)
					Build.Box(pieces[i], 1f, 0.8f);
			}
			return pieces;
		}

		[Scene("WoodPieceCalc")]
		static void Build_()
		{
			Build.Camera();
			WoodPieceCalc game = Build.Obj<WoodPieceCalc>("SCRIPT");
			game.firstTerm = Number("firstTerm", -6f, 9);
			game.secondTerm = Number("secondTerm", -1f, 2);
			game.totalTerm = Number("totalTerm", 4f, 10);
			game.firstTermWood = Pieces("first", 9, -8.5f, 2f, false);
			game.secondTermWood = Pieces("second", 2, 3f, 2f, false);
			// The total row and the ten movable pieces are the only rows built clickable.
			game.totalTermWood = Pieces("total", 10, -6f, 0f, true);
			game.allWoodPieces = Pieces("wood", 10, -6f, -2f, true);
			game.sineWood = Pieces("sineWood", 10, -6f, -3.5f, false);
			game.sine = new[] { Build.Obj("sine1", null, -6.5f, -3f), Build.Obj("sine2", null, -6.5f, -4f) };
			Build.Sprite(game.sine[0]);
			Build.Sprite(game.sine[1]);
			game.checkBtn = Build.SpriteBox("check", null, 7.5f, -4f, 1.2f, 1.2f);
			game.effectReference = Build.Obj("effectReference", null, 0f, 1f);
			game.effectBig = Build.Prefab("effectBig");
			game.effectSmall = Build.Prefab("effectSmall");
			// A white overlay passed through Build.Off with alpha 0, so it shows nothing until its
			// alpha is raised.
			game.white = Build.Sprite(Build.Off(Build.Obj("white")), 10);
			game.white.color = new Color(1f, 1f, 1f, 0f);
			game.bg = Build.Clip("bg", 30f);
			game.goodFX = Build.Clip("good");
			game.badFX = Build.Clip("bad");
			game.clickFX = Build.Clip("click", 0.2f);
			game.lifeHUD = Build.Lives(-8f, 4.5f);
		}
	}
}
