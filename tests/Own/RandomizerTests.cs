/*
 * Checks Randomizer draws under a fixed seed. Values are not repeated until the range is used up,
 * and auto reset starts a new round. A manual randomizer throws when empty, and repeat draws do
 * not use values up. Blocks borrowed from another randomizer are skipped, and the SemiRandom rule
 * avoids back-to-back repeats.
 */
using System.Collections.Generic;
using System.Linq;
using SelbeRio.GameUtil;
using Xunit;

namespace Tests.Own
{
	public class RandomizerTests
	{
		/// <summary>
		/// Draws n values in turn, all with the same allowRepeat flag.
		/// </summary>
		static List<int> Draw(Randomizer r, int n, bool allowRepeat = false)
		{
			List<int> drawn = new List<int>();
			for (int i = 0; i < n; i++)
				drawn.Add(r.getRandom(allowRepeat));
			return drawn;
		}

		[Fact]
		public void NoRepeatUntilResetAndAutoResetStartsOver()
		{
			UnityEngine.Engine.Reset();
			// An engine reset plus a fixed seed makes each test's draws repeatable.
			UnityEngine.Random.InitState(3);
			// The range 0 to 4 is inclusive, giving five values. Ten draws show two full rounds,
			// each one a permutation.
			Randomizer auto = new Randomizer(0, 4);
			List<int> drawn = Draw(auto, 10);
			Assert.Equal(new[] { 0, 1, 2, 3, 4 }, drawn.Take(5).OrderBy(x => x));
			Assert.Equal(new[] { 0, 1, 2, 3, 4 }, drawn.Skip(5).OrderBy(x => x));

			// With the third argument false there is no automatic reset: the sixth draw throws,
			// and randomRule.Reset makes all five values drawable again.
			Randomizer manual = new Randomizer(0, 4, false);
			Draw(manual, 5);
			Assert.ThrowsAny<System.Exception>(() => manual.getRandom());
			manual.randomRule.Reset();
			Assert.Equal(new[] { 0, 1, 2, 3, 4 }, Draw(manual, 5).OrderBy(x => x));
		}

		[Fact]
		public void AllowRepeatDrawsTheWholeRangeWithoutUsingItUp()
		{
			UnityEngine.Engine.Reset();
			UnityEngine.Random.InitState(3);
			Randomizer r = new Randomizer(0, 1, false);
			List<int> drawn = Draw(r, 40, true);
			Assert.Contains(0, drawn);
			Assert.Contains(1, drawn);
			Assert.All(drawn, x => Assert.InRange(x, 0, 1));
			// Forty repeat draws leave both values available, since two ordinary draws still give
			// 0 and 1.
			Assert.Equal(new[] { 0, 1 }, Draw(r, 2).OrderBy(x => x));
		}

		[Fact]
		public void BlockFromAnotherRandomizerIsNeverDrawn()
		{
			UnityEngine.Engine.Reset();
			UnityEngine.Random.InitState(3);
			Randomizer question = new Randomizer(1, 6);
			question.getRandom();
			int asked = question.getRandom();
			Randomizer others = new Randomizer(1, 6);
			// The second randomizer blocks the value the first one drew last. Its five draws
			// therefore cover 1 to 6 except asked, which uses the range up exactly.
			others.randomRule.addBlock(question.randomRule.getLastBlock());
			List<int> drawn = Draw(others, 5);
			Assert.Equal(Enumerable.Range(1, 6).Where(x => x != asked), drawn.OrderBy(x => x));
		}

		[Fact]
		public void SemiRandomNeverRepeatsTheLastDrawAndNeverRunsOut()
		{
			UnityEngine.Engine.Reset();
			UnityEngine.Random.InitState(3);
			Randomizer r = Randomizer.CreateRandomizer<RandomizerRules.SemiRandom>(0, 1, false);
			// With only two values and no auto reset, thirty draws with no exception and no value
			// twice in a row have to alternate.
			List<int> drawn = Draw(r, 30);
			for (int i = 1; i < drawn.Count; i++)
				Assert.NotEqual(drawn[i - 1], drawn[i]);
		}
	}
}
