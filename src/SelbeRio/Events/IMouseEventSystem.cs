/*
 * Mouse and keyboard event kinds, plus a contract for objects that receive dispatched mouse
 * events.
 */
using UnityEngine;

namespace SelbeRio.Events{
	public enum MouseEventType
	{
		CLICK		=0,
		DOUBLE_CLICK=1,
		OVER		=2,
		ENTER		=3,
		DOWN		=4,
		PRESSED		=5,
		UP			=6,
		/// <summary>
		/// Aliases share numeric values with DOWN, UP and CLICK, so these names compare equal to
		/// them; EXIT is 7.
		/// </summary>
		MOUSE_DOWN	=DOWN,
		MouseDown	=DOWN,
		ButtonDown	=DOWN,
		onMouseDown	=DOWN,
		MOUSE_UP	=UP,
		MouseUp	=UP,
		Click	=CLICK,
		MouseClick	=CLICK,
		EXIT		=7
	}
	
	public enum KeyboardEventType
	{
		UP			=0,
		DOWN		=1,
		PRESSED		=2
	}
		
	public interface IMouseEventSystem  {
		
		void dispatchMouse(MouseEventType type);

		bool entered {get;set;}
		bool canProces{get;}
	}
}
