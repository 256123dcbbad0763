// Scene of RandomEffect: three particle effects under the script's object.
using UnityEngine;

namespace Host
{
	static class RandomEffectScene
	{
		[Scene("RandomEffect")]
		static void Build_()
		{
			Build.Camera();
			RandomEffect random = Build.Obj<RandomEffect>("RandomEffect");
			random.effects = new ParticleSystem[3];
			for (int i = 0; i < 3; i++)
				random.effects[i] = Build.Obj<ParticleSystem>("effect" + (i + 1), random.gameObject, -3f + 3f * i, 0f);
		}
	}
}
