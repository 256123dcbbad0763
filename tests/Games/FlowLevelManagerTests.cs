/*
 * Solves three flow levels by dragging through named cells, checks that a straight drag gives a
 * line with one x, and that level 3 loads before the game ends well.
 */
using System.Linq;
using TheKnightsOfUnity.LineRendererPro;
using UnityEngine;
using Xunit;

namespace Tests.Games
{
	public class FlowLevelManagerTests
	{
		/// <summary>
		/// Presses on the first cell, moves through the others, then releases.
		/// </summary>
		static void Drag(string cells)
		{
			string[] path = cells.Split(' ');
			Play.Do("down " + path[0]);
			Play.Do(path.Skip(1).Select(c => "move " + c).ToArray());
			Play.Do("up");
		}

		[Fact]
		public void JoiningEveryPairInAllThreeLevelsEndsGood()
		{
			Play.Scene("FlowLevelManager");
			Drag("c00 c10 c20");
			Drag("c02 c12 c22");
			Play.Do("wait 2");
			Drag("c00 c01 c02 c03");
			// Only this path has four points at that moment, so Single finds it.
			var straight = Engine.RootObjects().Select(o => o.GetComponent<LineRendererPro>()).Single(l => l != null && l.linePoints.Count == 4).linePoints;
			Assert.All(straight, p => Assert.Equal(straight[0].position.x, p.position.x));
			Drag("c10 c11 c01 c02");
			Drag("c10 c20 c30 c31 c32 c33");
			Drag("c12 c22");
			Play.Do("wait 2");
			Assert.NotNull(GameObject.Find("level3(Clone)"));
			Drag("c04 c03 c02 c01 c00");
			Drag("c13 c12 c11");
			Drag("c43 c42 c41 c40 c30 c20");
			Drag("c24 c34 c44");
			Play.Do("wait 2");
			Assert.Equal(1, Play.Result);
		}
	}
}
