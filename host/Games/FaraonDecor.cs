// Scene of FaraonDecor: five side buttons, each sliding out a panel of five small pieces; five big pieces on the pharaoh; an ok button.
using UnityEngine;

namespace Host
{
	static class FaraonDecorScene
	{
		/// <summary>
		/// Index j ties each part to its button, its small panel and its big piece. The field
		/// assignments further down depend on this order.
		/// </summary>
		static readonly string[] Parts = { "eye", "hair", "lant", "hat", "beard" };

		/// <summary>
		/// The method is named Build_, so inside this class the plain name Build means the
		/// Host.Build helper class. Scene classes whose method is called Build must write
		/// Host.Build instead.
		/// </summary>
		[Scene("FaraonDecor")]
		static void Build_()
		{
			Build.Camera();
			FaraonDecor game = Build.Obj<FaraonDecor>("SCRIPT");
			// Here bg is the sliding panel sprite, placed at x -12. The background music goes in
			// bgS.
			game.bg = Build.Obj("panel", null, -12f, 0f);
			Build.Sprite(game.bg);
			GameObject[][] small = new GameObject[5][];
			GameObject[] big = new GameObject[5];
			for (int j = 0; j < 5; j++) {
				// Buttons run down from y 3 in steps of 1.5 at x -5.
				game.buttons[j] = Build.SpriteBox(Parts[j] + "_button", null, -5f, 3f - 1.5f * j, 1f, 1.2f);
				small[j] = new GameObject[5];
				// One column per part, x -13.8 + 0.8j, near the panel. Each column has five pieces
				// stepping down 1.5 from y 3, each with its own box.
				for (int i = 0; i < 5; i++)
					small[j][i] = Build.SpriteBox(Parts[j] + "Small" + (i + 1), null, -13.8f + 0.8f * j, 3f - 1.5f * i, 0.7f, 1.2f);
				// Each big piece starts inactive at (3, 2 - j) with five frames, f0 to f4.
				big[j] = Build.Frames(Build.Off(Build.Obj(Parts[j] + "Big", null, 3f, 2f - j)), Build.Names("f", 0, 5));
			}
			game.eyeSmall = small[0]; game.hairSmall = small[1]; game.lantSmall = small[2]; game.hatSmall = small[3]; game.beardSmall = small[4];
			game.eyeBig = big[0]; game.hairBig = big[1]; game.lantBig = big[2]; game.hatBig = big[3]; game.beardBig = big[4];
			game.effect = Build.Prefab("effect");
			game.effectPos = Build.Obj("effectPos", null, 3f, 0f);
			game.okButton = Build.SpriteBox("ok", null, 7f, -4f, 1.2f, 1.2f);
			game.bgS = Build.Clip("bg", 30f);
			game.goodFX = Build.Clip("good");
			game.clickFX = Build.Clip("click", 0.2f);
		}
	}
}
