// Scene of IceCracker: five coloured sticks, five sets of twelve coloured dots on the ice (the game shows one), a crack prefab, lives.
using UnityEngine;

namespace Host
{
	static class IceCrackerScene
	{
		/// <summary>
		/// Frames are named f0 to f(count - 1). The Outline effect goes on each frame only when
		/// outline is set, which only the sticks use.
		/// </summary>
		static GameObject Frames(GameObject go, int count, bool outline)
		{
			return Build.Frames(go, Build.Names("f", 0, count), 0, frame => { if (outline) Build.Add<_2dxFX_Outline>(frame); });
		}

		[Scene("IceCracker")]
		static void Build_()
		{
			Build.Camera();
			IceCracker game = Build.Obj<IceCracker>("SCRIPT");
			GameObject[][] sets = new GameObject[5][];
			for (int i = 0; i < 5; i++) {
				// Sticks step 3 from x -6 to 6 at y -4, each with a 0.5 by 2 box.
				game.stick[i] = Frames(Build.Obj("stick" + (i + 1), null, -6f + 3f * i, -4f), 5, true);
				Build.Box(game.stick[i], 0.5f, 2f);
				// Each colour set is an inactive container at the origin. Its 12 dots form a 4 by
				// 3 grid: columns x -4.5 to 4.5 from d % 4, rows y 3, 1.2 and -0.6 from d / 4.
				game.colorSets[i] = Build.Off(Build.Obj("set" + (i + 1)));
				sets[i] = new GameObject[12];
				for (int d = 0; d < 12; d++) {
					sets[i][d] = Frames(Build.Obj("dot" + (d + 1), game.colorSets[i], -4.5f + 3f * (d % 4), 3f - 1.8f * (d / 4)), 5, false);
					Build.Circle(sets[i][d], 0.4f);
				}
			}
			// Set i fills the field numbered i + 1.
			game.set1Colors = sets[0]; game.set2Colors = sets[1]; game.set3Colors = sets[2]; game.set4Colors = sets[3]; game.set5Colors = sets[4];
			game.cracks = Frames(Build.Prefab("cracks"), 7, false);
			game.bg = Build.Clip("bg", 30f);
			game.goodFX = Build.Clip("good");
			game.badFX = Build.Clip("bad");
			game.clickFX = Build.Clip("click", 0.2f);
			game.crackFX = Build.Clip("crack", 0.5f);
			game.lifeHUD = Build.Lives(-7f, 4.5f);
		}
	}
}
