/*
 * Checks that TimeCalculator scales a reference time by distance. At 0.7 s per unit, a distance of
 * 3 gives 2.1 s. At 2 s per 5 units, a distance of 10 gives 4 s.
 */
using SelbeRio.Visual;
using UnityEngine;
using Xunit;

namespace Tests.Own
{
	public class VisualTests
	{
		[Fact]
		public void TimeCalculatorScalesTheTimeToTheDistance()
		{
			Engine.Reset();
			Assert.Equal(2.1f, new TimeCalculator(Vector3.zero, Vector3.up, 0.7f).calcTime(new Vector3(1f, 1f, 0f), new Vector3(1f, 4f, 0f)), 4);
			Assert.Equal(4f, new TimeCalculator(5f, 2f).calcTime(Vector3.zero, new Vector3(6f, 8f, 0f)), 4);
		}
	}
}
