/*
 * Abstract base for mouse targets: subclasses decide what dispatchMouse sends and what entered and
 * canProces mean, and call raiseMouseEvent to notify MouseEvent subscribers.
 */
using UnityEngine;

namespace SelbeRio.Events
{
	public abstract class GenericMouseEvent<T> : MonoBehaviour, IMouseEventSystem
	{
		public delegate void MouseDelegate(T target, MouseEventType type);
		public event MouseDelegate MouseEvent;

		public abstract void dispatchMouse(MouseEventType type);

		public abstract bool entered { get; set; }

		public abstract bool canProces { get; }

		protected void raiseMouseEvent(T target, MouseEventType type)
		{
			if(this.MouseEvent != null)
			{
				this.MouseEvent(target, type);
			}
		}
	}
}
