/*
 * Turns the left mouse button and pointer position into events on MouseEventSystem components
 * under the cursor, once per frame. Update finds the target, sends EXIT, ENTER or OVER when move
 * events are on, then DOWN, PRESSED or UP, adding CLICK and DOUBLE_CLICK on release. The over,
 * pressed and lastClicked fields carry state between frames.
 */
using UnityEngine;
using SelbeRio.Common;

namespace SelbeRio.Events
{
	public class MouseEventProccessor : MonoBehaviour
	{
		private const float DOUBLE_CLICK_TIME = 0.5f;

		private static MouseEventProccessor _instance;

		public bool captureEvents = true;
		public bool captureMouseMouveEvents = false;

		private IMouseEventSystem over;
		private IMouseEventSystem pressed;
		private IMouseEventSystem lastClicked;
		private float lastClickTime;
		private Vector3 lastMousePosition;

		public static MouseEventProccessor Instance
		{
			get
			{
				if(_instance == null)
				{
					GameObject holder = new GameObject("MouseEventProccessor");
					DontDestroyOnLoad(holder);
					_instance = holder.AddComponent<MouseEventProccessor>();
				}
				return _instance;
			}
		}

		void Update()
		{
			if(!this.captureEvents)
			{
				return;
			}

			Vector3 mousePosition = EDUCam.Instance.mousePosition;
			IMouseEventSystem current = this.findTarget(mousePosition);

			if(this.captureMouseMouveEvents)
			{
				if(current != this.over)
				{
					// isAlive guards against a hovered object that was destroyed or disabled since
					// the last frame.
					if(isAlive(this.over) && this.over.entered)
					{
						this.over.entered = false;
						this.over.dispatchMouse(MouseEventType.EXIT);
					}
					if(current != null)
					{
						current.entered = true;
						current.dispatchMouse(MouseEventType.ENTER);
					}
				}
				else if(current != null && mousePosition != this.lastMousePosition)
				{
					current.dispatchMouse(MouseEventType.OVER);
				}
				this.over = current;
			}
			// Updated every frame, even with move events off, so OVER fires only for movement
			// since the previous frame.
			this.lastMousePosition = mousePosition;

			// Only one of DOWN, PRESSED or UP goes out per frame; GetMouseButton is also true on
			// the press frame, but the else chain sends just DOWN then.
			if(Input.GetMouseButtonDown(0))
			{
				this.pressed = current;
				if(current != null)
				{
					current.dispatchMouse(MouseEventType.DOWN);
				}
			}
			else if(Input.GetMouseButton(0))
			{
				if(current != null)
				{
					current.dispatchMouse(MouseEventType.PRESSED);
				}
			}
			else if(Input.GetMouseButtonUp(0))
			{
				if(current != null)
				{
					current.dispatchMouse(MouseEventType.UP);
					// A click needs the release over the same live target that got the DOWN.
					if(current == this.pressed && isAlive(current))
					{
						current.dispatchMouse(MouseEventType.CLICK);
						// Example: clicks released at 1.0 s and 1.4 s on one target are 0.4 s
						// apart, within 0.5, so the second also sends DOUBLE_CLICK; clearing
						// lastClicked makes a third click at 1.7 s count as a first click again.
						if(current == this.lastClicked && Time.time - this.lastClickTime <= DOUBLE_CLICK_TIME)
						{
							this.lastClicked = null;
							if(isAlive(current))
							{
								current.dispatchMouse(MouseEventType.DOUBLE_CLICK);
							}
						}
						else
						{
							this.lastClicked = current;
							this.lastClickTime = Time.time;
						}
					}
				}
				this.pressed = null;
			}
		}

		private IMouseEventSystem findTarget(Vector3 mousePosition)
		{
			if(Camera.main == null)
			{
				return null;
			}
			Vector3 point = Camera.main.ScreenToWorldPoint(mousePosition);
			foreach(Collider2D hit in Physics2D.OverlapPointAll(point))
			{
				// The first hit in OverlapPointAll's order whose MouseEventSystem can process
				// wins; hits without one are passed over.
				MouseEventSystem target = hit.GetComponent<MouseEventSystem>();
				if(target != null && target.canProces)
				{
					return target;
				}
			}
			return null;
		}

		private static bool isAlive(IMouseEventSystem target)
		{
			// The cast to UnityEngine.Object uses Unity's null check, which treats destroyed
			// objects as null.
			return (target as Object) != null && target.canProces;
		}
	}
}
