/*
 * Climbs past the two birds by holding or releasing the character at 0.25 second steps, and checks
 * that holding blind ends badly.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests.Games
{
	public class CosGoingUpTests
	{
		static bool Danger(float cosY, Transform[] birds, float[] lastX, bool hold)
		{
			for (int i = 0; i < 2; i++) {
				float x = birds[i].position.x, y = birds[i].position.y, vx = (x - lastX[i]) / 0.25f;
				if (vx == 0f || Mathf.Abs(vx) > 6f || x * vx > 0f && Mathf.Abs(x) > 1.9f)
					continue;
				// Bird speed comes from the last step; t1 and t2 are when it enters and leaves the
				// band |x| < 1.9. With x = -4 and vx = 2, t1 is 1.05 and t2 is 2.95, so holding
				// from cosY 0 at 1.5 per second is in danger for a bird y between 0.175 and 5.425.
				float t1 = System.Math.Max(0f, (Mathf.Abs(x) - 1.9f) / Mathf.Abs(vx)), t2 = (Mathf.Abs(x) + 1.9f) / Mathf.Abs(vx);
				float low = hold ? cosY + 1.5f * t1 : cosY, high = hold ? cosY + 1.5f * t2 : cosY;
				if (y > low - 1.4f && y < high + 1f)
					return true;
			}
			return false;
		}

		[Fact]
		public void ClimbingPastTheBirdsEndsGood()
		{
			Play.Scene("CosGoingUp");
			Transform cos = GameObject.Find("cos").transform;
			Transform[] birds = { GameObject.Find("bird0").transform, GameObject.Find("bird1").transform };
			float[] lastX = birds.Select(b => b.position.x).ToArray();
			bool held = false;
			for (int i = 0; i < 600 && Play.Result < 0; i++) {
				// Hold when climbing is safe, or when staying put is not.
				bool hold = !Danger(cos.position.y, birds, lastX, true) || Danger(cos.position.y, birds, lastX, false);
				if (hold != held)
					Play.Do(hold ? "down cos" : "up");
				held = hold;
				lastX = birds.Select(b => b.position.x).ToArray();
				Play.Do("wait 0.25");
			}
			Assert.Equal(1, Play.Result);
		}

		[Fact]
		public void ClimbingBlindIntoTheBirdsEndsBad()
		{
			Play.Scene("CosGoingUp");
			Play.Do("down cos", "wait 60");
			Assert.Equal(0, Play.Result);
		}
	}
}
