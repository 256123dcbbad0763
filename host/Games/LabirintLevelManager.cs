// Scene of LabirintLevelManager: ten maze levels, each a walking character and its goal (a turn; the castle in the last), a particle effect prefab.
using UnityEngine;
using SelbeRio.Visual;

namespace Host
{
	static class LabirintLevelManagerScene
	{
		[Scene("LabirintLevelManager")]
		static void Build_()
		{
			Build.Camera();
			LabirintLevelManager game = Build.Obj<LabirintLevelManager>("SCRIPT");
			game.bg = Build.Clip("bg", 30f);
			game.goodFX = Build.Clip("good");
			// Setting the MainModule copy still changes the particle system, because Unity's
			// module structs pass their values through to it. The effect plays once for 0.5
			// seconds.
			ParticleSystemCleaner effect = Build.Add<ParticleSystemCleaner>(Build.Prefab("goodEffect"));
			ParticleSystem.MainModule main = Build.Obj<ParticleSystem>("particles", effect.gameObject).main;
			main.loop = false;
			main.duration = 0.5f;
			game.levels = new GameObject[10];
			for (int i = 0; i < 10; i++) {
				// Ten inactive levels. Level i has y = -2 + 0.4i, with the character at (-2, y)
				// and the goal at (2, -y). For the tenth level, y is 1.6, so its castle is at (2,
				// -1.6).
				GameObject level = game.levels[i] = Build.Off(Build.Obj("level" + (i + 1)));
				float y = -2f + 0.4f * i;
				TopDownCharacterControler hero = Build.Obj<TopDownCharacterControler>("character", level, -2f, y);
				hero.goodEffect = effect;
				hero.goodFX = game.goodFX;
				// A gravity scale of 0 keeps the top-down character from falling.
				Build.Add<Rigidbody2D>(hero.gameObject).gravityScale = 0f;
				Build.Circle(hero.gameObject, 0.4f);
				// The walk animation runs on a child named body, not on the character itself.
				Build.Animator(Build.Obj("body", hero.gameObject), Build.Anim("walk", 1f));
				Build.Circle(Build.Obj(i == 9 ? "castle" : "turn", level, 2f, -y), 0.5f);
			}
		}
	}
}
