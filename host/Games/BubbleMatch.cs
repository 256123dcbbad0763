// Scene of the bubble-merging game: bubbles rise in a field, six wheel slots on the right.
using UnityEngine;
using SelbeRio.Visual;

namespace Host
{
	static class BubbleMatchScene
	{
		[Scene("BubbleMatch")]
		static void Build()
		{
			Host.Build.Camera();
			BubbleMatch game = Host.Build.Obj<BubbleMatch>("SCRIPT");
			// The 60-second clip is for the background. The click sound is a short 0.2 second
			// clip.
			game.bg = Host.Build.Clip("bg", 60f);
			game.goodFX = Host.Build.Clip("goodFX");
			game.badFX = Host.Build.Clip("badFX");
			game.clickFX = Host.Build.Clip("clickFX", 0.2f);

			// The bubble prefab has one sprite frame per level, level0 to level4, and a circle
			// collider of radius 0.6.
			GameObject bubble = Host.Build.Prefab("bubble");
			Host.Build.Add<Bubble>(bubble);
			Host.Build.Frames(bubble, Host.Build.Names("level", 0, 5));
			Host.Build.Circle(bubble, 0.6f);
			game.bubblePrefab = bubble;
			game.ZappPrefab = Host.Build.Prefab("zapp");
			game.sparkleGoodWheelPrefab = Host.Build.Prefab("sparkle");

			// Six slots stand in a column at x 6.77, each 1.806 lower than the last: wheel0 is at
			// y 4.48 and wheel5 at 4.48 - 9.03 = -4.55. Each slot starts inactive with six frames.
			game.wheels = new ObjectSequence[6];
			for (int i = 0; i < 6; i++) {
				GameObject wheel = Host.Build.Off(Host.Build.Obj("wheel" + i, null, 6.77f, 4.48f - 1.806f * i));
				game.wheels[i] = Host.Build.Frames(wheel, Host.Build.Names("wheelFrame", 0, 6)).GetComponent<ObjectSequence>();
			}
		}
	}
}
