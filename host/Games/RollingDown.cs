// Scene of RollingDown: a cart with four wheels and its riders on two ground tiles rolling past, a rock and a hole, two birds, lives.
using UnityEngine;

namespace Host
{
	static class RollingDownScene
	{
		/// <summary>
		/// Makes a sprite object with a trigger rectangle of w by h centred on its own origin; for
		/// the rock, w 0.8 and h 0.7 give corners at (±0.4, ±0.35).
		/// </summary>
		static GameObject Poly(string name, GameObject parent, float x, float y, float w, float h)
		{
			GameObject go = Build.Obj(name, parent, x, y);
			Build.Sprite(go);
			PolygonCollider2D poly = Build.Add<PolygonCollider2D>(go);
			poly.points = new[] { new Vector2(-w / 2, -h / 2), new Vector2(w / 2, -h / 2), new Vector2(w / 2, h / 2), new Vector2(-w / 2, h / 2) };
			poly.isTrigger = true;
			return go;
		}

		[Scene("RollingDown")]
		static void Build_()
		{
			Build.Camera();
			RollingDown game = Build.Obj<RollingDown>("SCRIPT");
			game.bigBg = Build.Obj("bigBg", null, 8f, 0f);
			Build.Sprite(game.bigBg);
			game.movingWithBg = Build.Frames(Build.Obj("movingWithBg", game.bigBg, 0f, 2f), Build.Names("view", 0, 6));
			game.grounds = new[] { Build.Obj("ground", null, -0.2f, -5.29f), Build.Obj("ground1", null, 18.45f, -8.05f) };
			Build.Sprite(game.grounds[0]);
			Build.Sprite(game.grounds[1]);
			// Rock and hole get the same spot and size under the second ground tile, so they
			// overlap and follow that tile wherever it is moved.
			game.obstacle = new[] { Poly("rock", game.grounds[1], 8f, 1.64f, 0.8f, 0.7f), Poly("hole", game.grounds[1], 8f, 1.64f, 0.8f, 0.7f) };
			game.cart = Build.Obj("cart", null, 0f, -1.58f);
			Build.Sprite(game.cart);
			// A kinematic body is not pushed by gravity or collisions, so the cart stays where the
			// game script puts it.
			Build.Add<Rigidbody2D>(game.cart).isKinematic = true;
			game.peopleInCart = Poly("personajele", game.cart, 0f, 0.8f, 1.6f, 1.2f);
			// The riders and each wheel keep a reference back to the game script.
			Build.Add<PeopleBehavior>(game.peopleInCart).reference = game;
			// game.wheels must already hold at least four slots, since this loop only indexes it.
			for (int i = 0; i < 4; i++) {
				// Wheels sit 0.8 apart at x -1.2, -0.4, 0.4 and 1.2 relative to the cart,
				// symmetric about its centre.
				game.wheels[i] = Build.Obj("wheel" + (i + 1), game.cart, -1.2f + 0.8f * i, -0.6f);
				Build.Sprite(game.wheels[i]);
				Build.Circle(game.wheels[i], 0.25f, true);
				Build.Add<WheelBehavior>(game.wheels[i]).reference = game;
			}
			// Both birds are unparented and start at x 10, 0.2 apart in height.
			game.birds = new[] { Poly("bird_black", null, 10f, 0.1f, 0.8f, 0.8f), Poly("bird_gri", null, 10f, -0.1f, 0.8f, 0.8f) };
			game.downBtn = Build.SpriteBox("downBtn", null, 6.5f, -4f, 1.2f, 1.2f);
			game.upBtn = Build.SpriteBox("upBtn", null, 6.5f, -2.5f, 1.2f, 1.2f);
			game.effect = Build.Prefab("effect");
			game.bg = Build.Clip("bg", 30f);
			game.jumpFX = Build.Clip("jump");
			game.slideFX = Build.Clip("slide");
			game.badFX = Build.Clip("bad");
			game.crowFX = Build.Clip("crow");
			game.lifeHUD = Build.Lives(-7f, 4.5f);
		}
	}
}
