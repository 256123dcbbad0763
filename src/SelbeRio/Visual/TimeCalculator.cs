/*
 * Converts distance to time at a fixed speed set by a reference pair. For example, a 10-unit
 * reference taking 2 seconds gives 5 × 2 / 10 = 1 second for 5 units.
 */
using UnityEngine;

namespace SelbeRio.Visual
{
	public class TimeCalculator
	{
		private float distance;
		private float time;

		public TimeCalculator(float distance, float time)
		{
			this.distance = distance;
			this.time = time;
		}

		public TimeCalculator(Vector3 pointA, Vector3 pointB, float time) : this(Vector3.Distance(pointA, pointB), time)
		{
		}

		public float calcTime(Vector3 from, Vector3 to)
		{
			return Vector3.Distance(from, to) * this.time / this.distance;
		}
	}
}
