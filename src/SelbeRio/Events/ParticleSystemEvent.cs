/*
 * Abstract base that gives subclasses dispatchDone to raise ParticleSystemDone with themselves;
 * when it is called is up to the subclass.
 */
using UnityEngine;

namespace SelbeRio.Events
{
	public abstract class ParticleSystemEvent : MonoBehaviour
	{
		public delegate void ParticleSystemDelegate(ParticleSystemEvent target);
		public event ParticleSystemDelegate ParticleSystemDone;

		protected void dispatchDone()
		{
			if(this.ParticleSystemDone != null)
			{
				this.ParticleSystemDone(this);
			}
		}
	}
}
