// Scene of TrainSmoker: a train whose chimney puffs smoke (hand and chimney animations, a smoke collider), a level of twelve chickens rolling past, an intensity bar, ten bird icons.
using DG.Tweening;
using UnityEngine;
using SelbeRio.Visual;

namespace Host
{
	static class TrainSmokerScene
	{
		/// <summary>
		/// An animated sprite whose active clip carries the event "dispatchTweenEventString" with
		/// eventName as its argument; the added TweenCallbackHelper is what the game script keeps.
		/// </summary>
		static TweenCallbackHelper Animated(string name, float x, float y, string idle, string active, string eventName)
		{
			GameObject go = Build.Obj(name, null, x, y);
			Build.Sprite(go, 2);
			Build.Animator(go, Build.Anim(idle, 0.25f), Build.Anim(active, 0.25f, "dispatchTweenEventString", eventName));
			return Build.Add<TweenCallbackHelper>(go);
		}

		[Scene("TrainSmoker")]
		static void Build_()
		{
			Build.Camera();
			TrainSmoker game = Build.Obj<TrainSmoker>("SCRIPT");
			game.bgToMove = Build.Obj("bg", null, 6.45f, 0f);
			Build.Sprite(game.bgToMove, -2);
			game.Level = Build.Obj("Level");
			// Chickens cycle through heights 0.5, 2.5, 1.5, 3.5 and stand 22 apart from x 14
			// inside Level; the seventh (i 6) sits at x 146 with height heights[2] = 1.5.
			float[] heights = { 0.5f, 2.5f, 1.5f, 3.5f };
			for (int i = 0; i < 12; i++) {
				GameObject holder = Build.Obj("chicken" + (i + 1), game.Level, 14f + 22f * i, heights[i % 4]);
				// Each holder wraps the actual chicken, which carries the trigger, the animator
				// and ChickenBird.
				GameObject chicken = Build.Obj("chicken", holder);
				Build.Sprite(chicken);
				Build.Add<PolygonCollider2D>(chicken).isTrigger = true;
				Build.Animator(chicken, Build.Anim("chicken_idle", 1f), Build.Anim("chicken_fly", 0.5f));
				Build.Add<ChickenBird>(chicken);
			}
			// The train picture itself is not stored in the game script.
			GameObject train = Build.Obj("train", null, -6f, -2.5f);
			Build.Sprite(train, 1);
			game.hand = Animated("hand", -7f, -1.5f, "up_hand", "down_hand", "hand_alex_down");
			game.chimney = Animated("chimney", -5f, -1.5f, "ascunde_fum_triunghi", "scoate_fum_triunghi", "fum_afara");
			game.smoke = Build.Obj<ParticleSystem>("smoke", game.chimney.gameObject, 0f, 0.5f);
			// The smoke's collider is a separate, unparented object. Its radius-1 circle scaled by
			// 0.21 gives a trigger of radius about 0.21, and Unity reports 2D trigger contacts
			// only when one side has a Rigidbody2D, hence the kinematic body.
			game.smokeCollider = Build.Obj("smokeCollider", null, -4f, 0.5f);
			game.smokeCollider.transform.localScale = new Vector3(0.21f, 0.21f, 1f);
			Build.Circle(game.smokeCollider, 1f, true);
			Build.Add<Rigidbody2D>(game.smokeCollider).isKinematic = true;
			game.intensityBar = Build.Obj("intensityBar", null, 8.5f, -2f);
			Build.Sprite(game.intensityBar, 3);
			Build.Add<IntensityBar>(game.intensityBar);
			// The bar starts flat (y scale 0). The tween then scales it to one and back without
			// end, since loops -1 repeats forever and Yoyo reverses each pass.
			game.intensityBar.transform.localScale = new Vector3(1f, 0f, 1f);
			DOTweenAnimation pulse = Build.Add<DOTweenAnimation>(game.intensityBar);
			pulse.animationType = DOTweenAnimationType.Scale;
			pulse.endValueV3 = Vector3.one;
			pulse.easeType = Ease.Linear;
			pulse.loops = -1;
			pulse.loopType = LoopType.Yoyo;
			// Ten icons 0.7 apart from x -8.5 to -2.2 along the top; game.killedBirds must already
			// have ten slots.
			for (int i = 0; i < 10; i++) {
				game.killedBirds[i] = Build.Obj("killedBird" + (i + 1), null, -8.5f + 0.7f * i, 4.5f);
				Build.Sprite(game.killedBirds[i], 3);
				Build.Add<_2dxFX_Negative>(game.killedBirds[i]);
			}
			game.bg = Build.Clip("bg", 30f);
			game.birdFX = Build.Clip("bird");
			game.trainFX = Build.Clip("train", 2f);
			game.trainbgFX = Build.Clip("trainbg", 10f);
		}
	}
}
