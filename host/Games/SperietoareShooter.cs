// Scene of SperietoareShooter: an arrow (bow) at the bottom, scarecrows flying across, an out-of-zone frame around the screen, lives.
using UnityEngine;

namespace Host
{
	static class SperietoareShooterScene
	{
		[Scene("SperietoareShooter")]
		static void Build_()
		{
			Build.Camera();
			SperietoareShooter game = Build.Obj<SperietoareShooter>("SCRIPT");
			// Components are added to the prefab object itself, which is then handed to the game
			// script as game.sperietoare.
			GameObject scarecrow = Build.Prefab("sperietoare");
			Build.Sprite(scarecrow);
			PolygonCollider2D body = Build.Add<PolygonCollider2D>(scarecrow);
			// Trigger box 1.4 wide and 1.8 tall around the object's centre.
			body.points = new[] { new Vector2(-0.7f, -0.9f), new Vector2(0.7f, -0.9f), new Vector2(0.7f, 0.9f), new Vector2(-0.7f, 0.9f) };
			body.isTrigger = true;
			SperietoareCollision hit = Build.Add<SperietoareCollision>(scarecrow);
			hit.goodFX = Build.Clip("good");
			hit.stars = Build.Prefab("stars");
			game.sperietoare = scarecrow;
			game.arrow = Build.SpriteBox("sageata", null, 0f, -3.5f, 0.2f, 1f);
			// The arrow body is kinematic, not simulated and without gravity, so physics does not
			// move it as built.
			Rigidbody2D arrow = Build.Add<Rigidbody2D>(game.arrow);
			arrow.isKinematic = true;
			arrow.simulated = false;
			arrow.gravityScale = 0f;
			game.backPos = Build.Obj("backPos", null, 0f, -4f);
			GameObject zone = Build.Obj("outOfZone");
			Build.Add<OutOfZone>(zone);
			PolygonCollider2D frame = Build.Add<PolygonCollider2D>(zone);
			// One path traces the outer rectangle (-12..12 by -7..8) and closes it, then traces
			// the inner one (-10.5..10.5 by -6..6.5) the other way round, so the trigger covers
			// only the band between them: 1.5 wide at the sides and top, 1 at the bottom.
			frame.points = new[] {
				new Vector2(-12f, -7f), new Vector2(12f, -7f), new Vector2(12f, 8f), new Vector2(-12f, 8f), new Vector2(-12f, -7f),
				new Vector2(-10.5f, -6f), new Vector2(-10.5f, 6.5f), new Vector2(10.5f, 6.5f), new Vector2(10.5f, -6f), new Vector2(-10.5f, -6f),
			};
			frame.isTrigger = true;
			game.bg = Build.Clip("bg", 30f);
			game.badFX = Build.Clip("bad");
			game.lifeHUD = Build.Lives(-7f, 4.5f);
		}
	}
}
