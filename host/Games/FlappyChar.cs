// Scene of FlappyChar: a tilted bird that starts dead, a start button that calls Init, a clickable close button its clicks ignore.
using UnityEngine;
using UnityEngine.UI;
using SelbeRio.Characters;
using SelbeRio.Events;

namespace Host
{
	static class FlappyCharScene
	{
		[Scene("FlappyChar")]
		static void Build_()
		{
			Build.Camera();
			GameObject bird = Build.Obj("bird", null, -4f, 0f);
			bird.transform.eulerAngles = new Vector3(0f, 0f, 60f);
			FlappyChar flappy = Build.Add<FlappyChar>(bird);
			bird.GetComponent<Rigidbody2D>().isKinematic = true;
			flappy.forceToAdd = 400f;
			flappy.hitExceptionScriptNames = new[] { "MouseEventSystem" };
			Build.Sprite(bird);
			Build.Circle(bird, 0.5f);
			Build.Add<MouseEventSystem>(Build.SpriteBox("close", null, 7f, 4f, 1f, 1f));
			Build.Button("start", null, 0f, -4f, "Start").onClick.AddListener(flappy.Init);
		}
	}
}
