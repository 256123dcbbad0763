/*
 * Republishes Unity's 2D trigger-enter callback as the TriggerEntered event, passing this
 * component and the other collider to each subscriber.
 */
using UnityEngine;

namespace SelbeRio.Events
{
	public class ColliderEventSystem : MonoBehaviour
	{
		public delegate void ColliderDelegate(ColliderEventSystem trigger, Collider2D other);
		public event ColliderDelegate TriggerEntered;

		void OnTriggerEnter2D(Collider2D other)
		{
			if(this.TriggerEntered != null)
			{
				this.TriggerEntered(this, other);
			}
		}
	}
}
