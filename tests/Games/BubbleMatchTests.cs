/*
 * Plays the bubble scene by clicking pairs of reachable bubbles that show the same frame until a
 * result is set, and checks that idling for 80 seconds ends it badly. Spot finds a point where the
 * first MouseEventSystem hit belongs to the bubble itself, so a click can't land on one lying over
 * it.
 */
using System.Globalization;
using System.Linq;
using SelbeRio.Events;
using UnityEngine;
using Xunit;

namespace Tests.Games
{
	public class BubbleMatchTests
	{
		static Vector3? Spot(GameObject bubble)
		{
			// The grid offsets run from -2 to 2 steps of 0.2 each way; k = 7 gives (0, -0.2).
			for (int k = 0; k < 25; k++) {
				Vector3 p = bubble.transform.position + new Vector3((k % 5 - 2) * 0.2f, (k / 5 - 2) * 0.2f, 0f);
				MouseEventSystem hit = Physics2D.OverlapPointAll(p).Select(c => c.GetComponent<MouseEventSystem>()).FirstOrDefault(m => m != null);
				if (hit != null && hit.gameObject == bubble)
					return Camera.main.WorldToScreenPoint(p);
			}
			return null;
		}

		static void Click(GameObject bubble)
		{
			Vector3 p = Spot(bubble) ?? bubble.transform.position;
			Play.Do(string.Format(CultureInfo.InvariantCulture, "move {0} {1}", p.x, p.y), "down", "up");
		}

		[Fact]
		public void MergingSixFinalBubblesEndsGood()
		{
			Play.Scene("BubbleMatch");
			for (int i = 0; i < 5000 && Play.Result < 0; i++) {
				var open = Engine.RootObjects().Where(o => o.GetComponent<MouseEventSystem>() != null && Spot(o) != null).ToList();
				var pair = open.SelectMany(a => open.Where(b => b != a && Play.Frame(b) == Play.Frame(a)), (a, b) => new[] { a, b }).FirstOrDefault();
				if (pair == null) {
					Play.Do("wait 0.2");
					continue;
				}
				Click(pair[0]);
				Click(pair[1]);
			}
			Assert.Equal(1, Play.Result);
		}

		[Fact]
		public void TwentyFiveBubblesOnScreenEndBad()
		{
			Play.Scene("BubbleMatch");
			Play.Do("wait 80");
			Assert.Equal(0, Play.Result);
		}
	}
}
