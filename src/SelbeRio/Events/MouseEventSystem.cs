/*
 * Concrete mouse target that raises each event with its own GameObject and can process only while
 * enabled and active in the hierarchy.
 */
using UnityEngine;

namespace SelbeRio.Events
{
	public class MouseEventSystem : GenericMouseEvent<GameObject>
	{
		private bool _entered;

		void Awake()
		{
			// Reading Instance creates the processor if none exists yet.
			MouseEventProccessor proccessor = MouseEventProccessor.Instance;
		}

		public override void dispatchMouse(MouseEventType type)
		{
			this.raiseMouseEvent(this.gameObject, type);
		}

		public override bool entered
		{
			get
			{
				return this._entered;
			}
			set
			{
				this._entered = value;
			}
		}

		public override bool canProces
		{
			get
			{
				return this.enabled && this.gameObject.activeInHierarchy;
			}
		}
	}
}
