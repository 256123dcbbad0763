// Scene of TrainDriverSimulator: coal and water targets (numbers 1-10), ten shovels and ten buckets with their tool animations, two check buttons, a bad-click puff, lives.
using UnityEngine;
using SelbeRio.Visual;

namespace Host
{
	static class TrainDriverSimulatorScene
	{
		/// <summary>
		/// A numbered target at height 3; the ObjectSequence on the built frame object is what the
		/// game script keeps.
		/// </summary>
		static ObjectSequence Target(string name, float x)
		{
			return Build.Frames(Build.Obj(name, null, x, 3f), Build.Names(string.Empty, 1, 10)).GetComponent<ObjectSequence>();
		}

		/// <summary>
		/// Ten tools in two rows of five: column i % 5 steps 1.1 right from x, and row i / 5 steps
		/// 1.5 down from -1.5. Tool 8 (i 7) lands at column 2, row 1, that is x + 2.2, y -3.
		/// </summary>
		static GameObject[] Tools(string name, float x, string clip)
		{
			GameObject[] tools = new GameObject[10];
			for (int i = 0; i < 10; i++) {
				tools[i] = Build.SpriteBox(name + (i + 1), null, x + 1.1f * (i % 5), -1.5f - 1.5f * (i / 5), 1f, 1.2f);
				// ToolAnim gets its zero-based index and the same clip names the Animator was
				// given; the target clip carries the event "animComplete".
				Build.Animator(tools[i], Build.Anim("idle", 1f), Build.Anim(clip, 0.5f, "animComplete"));
				ToolAnim anim = Build.Add<ToolAnim>(tools[i]);
				anim.index = i;
				anim.idleClipName = "idle";
				anim.targetClipName = clip;
			}
			return tools;
		}

		[Scene("TrainDriverSimulator")]
		static void Build_()
		{
			Build.Camera();
			TrainDriverSimulator game = Build.Obj<TrainDriverSimulator>("SCRIPT");
			game.coalTarget = Target("coalTarget", -5f);
			game.waterTarget = Target("waterTarget", 5f);
			game.allShowels = Tools("showel", -8.6f, "throwCoal");
			// Every shovel carries a coal child 0.4 above it.
			foreach (GameObject showel in game.allShowels)
				Build.Sprite(Build.Obj("coal", showel, 0f, 0.4f), 1);
			game.allBuckets = Tools("bucket", 4.2f, "pourWater");
			game.showelTargetPosition = new Vector3(-2f, 1f, 0f);
			game.bucketTargetPosition = new Vector3(2f, 1f, 0f);
			game.questionsToAsk = 3;
			game.showelCheckButton = Build.SpriteBox("showelCheck", null, -6.4f, -4.5f, 1.2f, 0.8f);
			game.waterCheckButton = Build.SpriteBox("waterCheck", null, 6.4f, -4.5f, 1.2f, 0.8f);
			// ParticleSystem modules are structs that write through to their system, so setting
			// fields on these local copies changes the puff itself. With rateOverTime 0 it emits
			// nothing continuously, and it runs once for one second.
			ParticleSystem puff = Build.Add<ParticleSystem>(Build.Prefab("badFX"));
			ParticleSystem.MainModule main = puff.main;
			main.duration = 1f;
			main.loop = false;
			ParticleSystem.EmissionModule emission = puff.emission;
			emission.rateOverTime = 0f;
			game.badFXPrefab = Build.Add<ParticleSystemCleaner>(puff.gameObject);
			game.bg = Build.Clip("bg", 30f);
			game.goodFX = Build.Clip("good");
			game.badFX = Build.Clip("bad");
			game.clickFX = Build.Clip("click", 0.2f);
			game.lifeHUD = Build.Lives(-7f, 4.5f);
		}
	}
}
