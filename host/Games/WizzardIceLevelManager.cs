// Scene of WizzardIceLevelManager: two level prefabs (wizard, ice, target arrow or characters), restart button, lives.
using UnityEngine;
using SelbeRio.Visual;

namespace Host
{
	static class WizzardIceLevelManagerScene
	{
		/// <summary>
		/// Builds one level inside its prefab: the mover at (wx, wy), an arrow, a target, and an
		/// ice box of iw by ih at (ix, iy). Every level is handed the same LifeHUD.
		/// </summary>
		static WizzardLines Level(string name, LifeHUD lives, bool toArrow, float wx, float wy, float tx, float ty, float ix, float iy, float iw, float ih)
		{
			WizzardLines level = Build.Add<WizzardLines>(Build.Prefab(name));
			GameObject go = level.gameObject;
			WizzardMover mover = Build.Obj<WizzardMover>("wizzard", go, wx, wy);
			mover.sRenderer = Build.Sprite(mover.gameObject);
			Build.Circle(mover.gameObject, 0.4f, true);
			Build.Add<Rigidbody2D>(mover.gameObject).isKinematic = true;
			// A one-shot, one-second particle effect under the mover, passed through Build.Off and
			// handed over wrapped in ParticleSystemCleaner.
			GameObject effect = Build.Off(Build.Obj("effect", mover.gameObject));
			ParticleSystem.MainModule main = Build.Add<ParticleSystem>(effect).main;
			main.loop = false;
			main.duration = 1f;
			mover.effect = Build.Add<ParticleSystemCleaner>(effect);
			mover.goodFX = Build.Clip("good");
			mover.badFX = Build.Clip("bad");
			mover.lifeHUD = lives;
			level.moving = mover.gameObject;
			// The arrow is always built at the same spot, with its collider disabled.
			level.arrow = Build.Obj("arrow", go, -8.16f, -3.97f);
			Build.Sprite(level.arrow);
			Build.Add<PolygonCollider2D>(level.arrow).enabled = false;
			// With toArrow the arrow itself is the target and tx, ty go unused; otherwise a
			// separate target gets a triangle collider with corners (-1,-1), (1,-1), (0,1).
			if (toArrow) {
				level.target = level.arrow;
			} else {
				level.target = Build.Obj("personajele", go, tx, ty);
				Build.Sprite(level.target);
				Build.Add<PolygonCollider2D>(level.target).points = new[] { new Vector2(-1f, -1f), new Vector2(1f, -1f), new Vector2(0f, 1f) };
			}
			Build.SpriteBox("ice", go, ix, iy, iw, ih);
			return level;
		}

		[Scene("WizzardIceLevelManager")]
		static void Build_()
		{
			Build.Camera();
			WizzardIceLevelManager game = Build.Obj<WizzardIceLevelManager>("SCRIPT");
			game.bg = Build.Clip("bg", 30f);
			game.restartButton = Build.SpriteBox("restart", null, 8f, 4.5f, 1f, 1f);
			LifeHUD lives = Build.Lives(-8f, 4.5f);
			// Level 1 aims at the arrow past an upright 1-by-6 ice bar; level 2 aims at a target
			// at (-6, 3), with a flat 6-by-1 bar at the centre.
			game.levels = new[] {
				Level("level1", lives, true, 5f, 2f, 0f, 0f, -1f, -1f, 1f, 6f),
				Level("level2", lives, false, 5f, -3f, -6f, 3f, 0f, 0f, 6f, 1f),
			};
		}
	}
}
