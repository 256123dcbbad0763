using System.IO;
using UnityEngine;
using Xunit;

namespace Tests
{
	// Starts a scene as the host does and plays typed commands through the host's own command reader.
	public static class Play
	{
		public static void Scene(string name, int seed = 1)
		{
			string data = Path.Combine(Path.GetTempPath(), "edu-test-data");
			if (Directory.Exists(data))
				Directory.Delete(data, true);
			SelbeRio.Interface.DebugUtils.DebugBuildGameEndState.lastState = -1;
			Assert.True(Host.Program.Start(name, seed, data));
		}

		public static void Do(params string[] commands)
		{
			foreach (string command in commands)
				Host.Program.Run(command);
		}

		public static uint Frame(GameObject go)
		{
			return go.GetComponent<SelbeRio.Visual.ObjectSequence>().CurrentChildIndex;
		}

		public static uint Frame(string name)
		{
			return Frame(GameObject.Find(name));
		}

		public static int Lives()
		{
			return GameObject.Find("lifes").GetComponentsInChildren<SpriteRenderer>().Length;
		}

		// The most tweens that the game starts on an object in one frame over that many seconds (each frame's are killed).
		public static int TweensAtOnce(string name, float seconds)
		{
			int most = 0;
			for (float t = 0f; t < seconds; t += 1f / 60f) {
				most = System.Math.Max(most, DG.Tweening.DOTween.Kill(GameObject.Find(name).transform));
				Engine.Step();
			}
			return most;
		}

		public static int Result
		{
			get { return SelbeRio.Interface.DebugUtils.DebugBuildGameEndState.lastState; }
		}
	}
}
