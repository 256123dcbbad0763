// Scene of the rising-basket game: the basket on its rope with five fish, the camera and HUD riding with it, two birds.
using UnityEngine;
using SelbeRio.Visual;

namespace Host
{
	static class CosGoingUpScene
	{
		[Scene("CosGoingUp")]
		static void Build()
		{
			// No camera is made here. It is built further down so it can be parented to the
			// basket.
			CosGoingUp game = Host.Build.Obj<CosGoingUp>("SCRIPT");
			game.bg = Host.Build.Clip("bg", 60f);
			game.goodEndFX = Host.Build.Clip("goodEndFX");
			game.badFX = Host.Build.Clip("badFX");

			game.cos = Host.Build.Obj("cos", null, 0f, 2.53f);
			Host.Build.Sprite(game.cos, 2);
			game.cosColl = Host.Build.Obj("cosColl", game.cos);
			// A trapezoid trigger on a child of the basket. It is 2.4 wide at the top (y 0.6) and
			// 2 wide at the bottom (y -1).
			Host.Build.Add<PolygonCollider2D>(game.cosColl).points = new[] { new Vector2(-1f, -1f), new Vector2(1f, -1f), new Vector2(1.2f, 0.6f), new Vector2(-1.2f, 0.6f) };
			game.cosColl.GetComponent<PolygonCollider2D>().isTrigger = true;
			Host.Build.Add<CosHitBox>(game.cosColl);
			// Five fish on the basket, x -0.8 to 0.8 in steps of 0.4. Their order 1 is below the
			// basket's order 2.
			for (int i = 0; i < 5; i++)
				Host.Build.Sprite(game.fish[i] = Host.Build.Obj("fish" + i, game.cos, -0.8f + 0.4f * i, 0.5f), 1);
			game.linePos = Host.Build.Obj("linePos", game.cos, 0f, -1f);
			game.endLine = Host.Build.Obj<LineRenderer>("rope", null, 0f, -4f);
			game.effect = Host.Build.Prefab("splash");

			// The camera is a child of the basket, 2.47 above it, so it starts at world y 2.53 +
			// 2.47 = 5 and follows the basket. The bar and the five lives (order 3) are children
			// of the camera, so the HUD moves with it too.
			Camera cam = Host.Build.Camera();
			cam.transform.parent = game.cos.transform;
			cam.transform.localPosition = new Vector3(0f, 2.47f, 0f);
			game.bar = Host.Build.Obj<ScalingBar>("bar", cam.gameObject, -8.5f, -4f);
			Host.Build.Sprite(game.bar.gameObject, 3);
			game.lifeHUD = Host.Build.Lives(5f, 4.5f, 5, cam.gameObject, 3);

			// The birds start far to the sides: right at height 6, left at height 9.
			game.bird0 = Bird("bird0", 10.5f, 6f);
			game.bird1 = Bird("bird1", -10.5f, 9f);
		}

		/// <summary>
		/// The kinematic body means physics forces and gravity do not move the bird. It gets a 1.2
		/// by 0.6 box.
		/// </summary>
		static GameObject Bird(string name, float x, float y)
		{
			GameObject bird = Host.Build.SpriteBox(name, null, x, y, 1.2f, 0.6f);
			Host.Build.Add<Rigidbody2D>(bird).isKinematic = true;
			return bird;
		}
	}
}
