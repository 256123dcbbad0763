// Scene of FrigaruieMain: three faces, a skewer prefab (raw, done, burnt frames), three load bars that run right, lives.
using UnityEngine;

namespace Host
{
	static class FrigaruieMainScene
	{
		[Scene("FrigaruieMain")]
		static void Build_()
		{
			Build.Camera();
			FrigaruieMain game = Build.Obj<FrigaruieMain>("SCRIPT");
			float[] x = { -5.1f, 0.57f, 6.24f }, bar = { -8.646f, -2.409f, 3.766f };
			for (int i = 0; i < 3; i++) {
				game.faces[i] = Build.Frames(Build.Obj("face" + (i + 1), null, x[i], 2.5f), new[] { "surprised", "happy", "angry" });
				Build.Sprite(game.loadBars[i] = Build.Obj("loadBar" + (i + 1), null, bar[i], 0.3f));
			}
			game.frigaruie = Build.Frames(Build.Prefab("frigaruie"), new[] { "raw", "done", "burnt" });
			Build.Box(game.frigaruie, 1f, 3f);
			game.poofEffect = Build.Prefab("poof");
			game.bg = Build.Clip("bg", 30f);
			game.goodFX = Build.Clip("good");
			game.badFX = Build.Clip("bad");
			game.clickFX = Build.Clip("click", 0.2f);
			game.lifeHUD = Build.Lives(-7f, 4.5f);
		}
	}
}
