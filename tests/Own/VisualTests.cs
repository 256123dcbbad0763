using System.Linq;
using Host;
using SelbeRio.Visual;
using UnityEngine;
using Xunit;

namespace Tests.Own
{
	public class VisualTests
	{
		[Fact]
		public void ObjectSequenceShowsOneFrame()
		{
			Engine.Reset();
			GameObject root = Build.Obj("sequence");
			GameObject[] frames = { Build.Obj("a", root), Build.Obj("b", root), Build.Obj("c", root) };
			ObjectSequence sequence = root.AddComponent<ObjectSequence>();
			Assert.Equal(new[] { true, false, false }, frames.Select(f => f.activeSelf));
			sequence.CurrentChildIndex = 2;
			Assert.Equal(new[] { false, false, true }, frames.Select(f => f.activeSelf));
			Assert.Same(frames[2], sequence.CurrentChild);
		}

		[Fact]
		public void TimeCalculatorScalesTheTimeToTheDistance()
		{
			Engine.Reset();
			Assert.Equal(2.1f, new TimeCalculator(Vector3.zero, Vector3.up, 0.7f).calcTime(new Vector3(1f, 1f, 0f), new Vector3(1f, 4f, 0f)), 4);
			Assert.Equal(4f, new TimeCalculator(5f, 2f).calcTime(Vector3.zero, new Vector3(6f, 8f, 0f)), 4);
		}
	}
}
