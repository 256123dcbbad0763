// Scene of Fishing: a rod on a pivot, a fish prefab (four colour frames, each with 32 symbol frames: 0-11 good), a bucket of five fish, lives.
using UnityEngine;

namespace Host
{
	static class FishingScene
	{
		[Scene("Fishing")]
		static void Build_()
		{
			Build.Camera();
			Fishing game = Build.Obj<Fishing>("SCRIPT");
			game.unditaRotatePoint = Build.Obj("unditaRotatePoint", null, 0f, 4.5f);
			game.undita = Build.Obj("undita", game.unditaRotatePoint, 0f, -1f);
			Build.Sprite(game.undita);
			GameObject bucket = Build.Obj("bucket", null, 6f, -4.4f);
			for (int i = 0; i < 5; i++)
				Build.Sprite(game.fishBucket[i] = Build.Off(Build.Obj("bucketFish" + (i + 1), bucket, 0.4f * i, 0f)));
			game.fish = Build.Prefab("fish");
			Build.Frames(game.fish, Build.Names("colour", 0, 4), 0, colour => Build.Frames(Build.Obj("symbols", colour), Build.Names("sym", 0, 32), 1));
			Build.Box(game.fish, 1.6f, 0.8f);
			game.effect = Build.Prefab("effect");
			game.bg = Build.Clip("bg", 30f);
			game.goodFX = Build.Clip("good");
			game.badFX = Build.Clip("bad");
			game.lifeHUD = Build.Lives(-7f, 4.5f);
		}
	}
}
