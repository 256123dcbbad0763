/*
 * Waits until the first particle system found in this object or its children is no longer alive.
 * It then dispatches the done event and destroys its own object.
 */
using UnityEngine;
using SelbeRio.Events;

namespace SelbeRio.Visual
{
	public class ParticleSystemCleaner : ParticleSystemEvent
	{
		private UnityEngine.ParticleSystem system;

		void Awake()
		{
			this.system = this.GetComponentInChildren<UnityEngine.ParticleSystem>();
		}

		void Update()
		{
			if(!this.system.IsAlive())
			{
				this.dispatchDone();
				Destroy(this.gameObject);
			}
		}
	}
}
