/*
 * Builds a bare scene with a camera and a 2 × 2 box target carrying a MouseEventSystem. It steps
 * single frames with the mouse on or off the target to check the order of mouse events, the
 * double-click window and the capture switches on MouseEventProccessor.
 */
using System.Collections.Generic;
using Host;
using SelbeRio.Events;
using UnityEngine;
using Xunit;

namespace Tests.Own
{
	public class MouseEventTests
	{
		/// <summary>
		/// On is the origin and Off is (50, 50).
		/// </summary>
		static readonly Vector3 On = Vector3.zero, Off = new Vector3(50f, 50f, 0f);

		static List<MouseEventType> Target()
		{
			Engine.Reset();
			Build.Camera();
			GameObject target = Build.Obj("target");
			Build.Box(target, 2f, 2f);
			List<MouseEventType> got = new List<MouseEventType>();
			// PRESSED and OVER are dropped, so the lists hold only the other event types.
			target.AddComponent<MouseEventSystem>().MouseEvent += (t, type) => { if (type != MouseEventType.PRESSED && type != MouseEventType.OVER) got.Add(type); };
			// One frame is stepped with the pointer off the target, so each test's first press
			// starts from a known pointer state.
			Input.SetMousePosition(Off);
			Engine.Step();
			return got;
		}

		static void Button(bool held, Vector3 at)
		{
			Input.SetMousePosition(at);
			Input.SetMouseButton(0, held);
			Engine.Step();
		}

		[Fact]
		public void PressAndReleaseGiveDownUpClickAndAQuickSecondClickIsDouble()
		{
			List<MouseEventType> got = Target();
			Button(true, On);
			Button(false, On);
			Assert.Equal(new[] { MouseEventType.DOWN, MouseEventType.UP, MouseEventType.CLICK }, got);
			got.Clear();
			// A second press and release right after the first adds DOUBLE_CLICK after CLICK.
			Button(true, On);
			Button(false, On);
			Assert.Equal(new[] { MouseEventType.DOWN, MouseEventType.UP, MouseEventType.CLICK, MouseEventType.DOUBLE_CLICK }, got);
			Engine.Run(1f);
			got.Clear();
			Button(true, On);
			Button(false, On);
			// With one second of run time between two clicks, no DOUBLE_CLICK is raised.
			Engine.Run(1f);
			Button(true, On);
			Button(false, On);
			Assert.DoesNotContain(MouseEventType.DOUBLE_CLICK, got);
			got.Clear();
			// Pressed off the target and released on it, only UP reaches the target.
			Button(true, Off);
			Button(false, On);
			Assert.Equal(new[] { MouseEventType.UP }, got);
		}

		[Fact]
		public void EnterAndExitOnlyWhileMoveEventsAreCapturedAndNothingWhenCaptureIsOff()
		{
			List<MouseEventType> got = Target();
			Button(false, On);
			Button(false, Off);
			Assert.Empty(got);
			// Moves raised nothing before this switch. With it on, moving onto and off the target
			// gives ENTER and then EXIT.
			MouseEventProccessor.Instance.captureMouseMouveEvents = true;
			Button(false, On);
			Button(false, Off);
			Assert.Equal(new[] { MouseEventType.ENTER, MouseEventType.EXIT }, got);
			got.Clear();
			// With captureEvents false, even a full press and release produce nothing.
			MouseEventProccessor.Instance.captureEvents = false;
			Button(true, On);
			Button(false, On);
			Assert.Empty(got);
		}
	}
}
