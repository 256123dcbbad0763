// Scene of FlowLevelManager: three level templates (a grid of cells "cXY", circle pairs by colour), a line prefab, a restart button.
using UnityEngine;
using SelbeRio.GameUtil;
using TheKnightsOfUnity.LineRendererPro;

namespace Host
{
	static class FlowLevelManagerScene
	{
		/// <summary>
		/// Each token is a colour letter from "BRGY", then a cell column and row digit. For
		/// example, "R20" puts a red circle in cell c20. Level n has an (n + 3) by (n + 3) grid, so
		/// these three levels are 3, 4 and 5 cells wide.
		/// </summary>
		static readonly string[] Levels = {
			"B02 B22 R00 R20",
			"B00 B03 R10 R33 G12 G22",
			"R04 R00 B13 B11 G43 G20 Y24 Y44",
		};

		/// <summary>
		/// Kinds and Tints follow the letter order of "BRGY", so index k selects both the colour
		/// kind and its tint.
		/// </summary>
		static readonly FlowColor[] Kinds = { FlowColor.BLUE, FlowColor.RED, FlowColor.GREEN, FlowColor.YELLOW };
		static readonly Color[] Tints = { new Color(0f, 0f, 1f, 1f), new Color(1f, 0f, 0f, 1f), new Color(0f, 1f, 0f, 1f), new Color(1f, 1f, 0f, 1f) };

		static FlowLevel Level(int n, string circles, LineRendererPro line, GameObject effect)
		{
			FlowLevel level = Build.Prefab("level" + (n + 1)).AddComponent<FlowLevel>();
			// The grid is offset by -1.5(n + 2)/2 to centre it. For level 0 the offset is -1.5, so
			// the cells at 0, 1.5 and 3 land at -1.5, 0 and 1.5.
			level.grid = Build.Obj<GridRep>("grid", level.gameObject, -1.5f * (n + 2) / 2f, -1.5f * (n + 2) / 2f);
			for (int x = 0; x < n + 3; x++)
				for (int y = 0; y < n + 3; y++)
					Build.SpriteBox("c" + x + y, level.grid.gameObject, 1.5f * x, 1.5f * y, 1.4f, 1.4f).AddComponent<FlowCell>();
			foreach (string c in circles.Split(' ')) {
				// A token naming a cell outside the grid makes Find return null, and the next line
				// then throws. A letter outside "BRGY" gives -1 and throws at Kinds[k].
				Transform cell = level.grid.transform.Find("c" + c.Substring(1));
				cell.GetComponent<FlowCell>().occupied = true;
				int k = "BRGY".IndexOf(c[0]);
				// The circle is named after its kind in lower case, such as "blue". Its sprite is
				// tinted with the same colour and drawn at order 1, above the cells.
				FlowCircle circle = Build.Obj<FlowCircle>(Kinds[k].ToString().ToLower(), cell.gameObject);
				circle.color = Kinds[k];
				circle.flowColor = Tints[k];
				Build.Sprite(circle.gameObject, 1).color = circle.flowColor;
			}
			// Every level shares the one line prefab and the one effect.
			level.linePrefab = line;
			level.effect = effect;
			level.goodFX = Build.Clip("good");
			level.doneLineFX = Build.Clip("doneLine", 0.3f);
			return level;
		}

		[Scene("FlowLevelManager")]
		static void Build_()
		{
			Build.Camera();
			FlowLevelManager game = Build.Obj<FlowLevelManager>("SCRIPT");
			GameObject line = Build.Prefab("line");
			Build.Sprite(line, 2);
			LineRendererPro linePrefab = line.AddComponent<LineRendererPro>();
			GameObject effect = Build.Prefab("effect");
			// Each level is a prefab under the inactive shelf.
			game.levels = new FlowLevel[Levels.Length];
			for (int i = 0; i < Levels.Length; i++)
				game.levels[i] = Level(i, Levels[i], linePrefab, effect);
			game.restartButton = Build.SpriteBox("restart", null, 7f, -4f, 1.2f, 1.2f);
			game.bg = Build.Clip("bg", 30f);
		}
	}
}
