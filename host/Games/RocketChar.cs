// Scene of RocketChar: a falling rocket between minX and maxX with its arrows, a jump button, a star (trigger) above and the ground below.
using UnityEngine;
using SelbeRio.Characters;

namespace Host
{
	static class RocketCharScene
	{
		[Scene("RocketChar")]
		static void Build_()
		{
			Build.Camera();
			GameObject go = Build.Obj("rocket", null, 0f, -1.5f);
			Build.Add<Rigidbody2D>(go);
			Build.Sprite(go);
			Build.Box(go, 1f, 1f);
			RocketChar rocket = Build.Add<RocketChar>(go);
			rocket.minX = -2f;
			rocket.maxX = 2f;
			rocket.horizontalSpeed = 10f;
			rocket.leftArrow = Build.Obj("leftArrow", go, -1f, 0f);
			rocket.rightArrow = Build.Obj("rightArrow", go, 1f, 0f);
			rocket.RocketCharTriggered += (r, other) => Debug.Log("RocketCharTriggered " + other.name);
			rocket.RocketCharHit += (r, other, hit) => Debug.Log("RocketCharHit " + other.name);
			Build.SpriteBox("star", null, 0f, 1.5f, 1f, 1f).GetComponent<BoxCollider2D>().isTrigger = true;
			Build.SpriteBox("ground", null, 0f, -3f, 20f, 1f);
			Build.Button("jump", null, 6f, -4f, "Jump").onClick.AddListener(rocket.addJump);
		}
	}
}
