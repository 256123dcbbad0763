/*
 * Checks ArrayUtils: a plain shuffle fixes a permutation that the SameOrder calls replay on arrays
 * or lists of equal length, and a replay onto another length throws; it also checks ordered and
 * unordered comparison, common elements and joining to a string.
 */
using System;
using System.Collections.Generic;
using SelbeRio.Common;
using Xunit;

namespace Tests.Games
{
	public class ArrayUtilsTests
	{
		[Fact]
		public void AReplayedShuffleKeepsParallelArraysAndListsAligned()
		{
			UnityEngine.Random.InitState(3);
			string[] names = { "a", "b", "c", "d", "e", "f" };
			int[] numbers = { 0, 1, 2, 3, 4, 5 };
			List<char> letters = new List<char>("abcdef");
			ArrayUtils.randomize(ref names);
			ArrayUtils.randomizeSameOrder(ref numbers);
			ArrayUtils.randomizeListSameOrder(ref letters);
			Assert.NotEqual("a,b,c,d,e,f", ArrayUtils.ArrayToString(names));
			for (int i = 0; i < names.Length; i++) {
				// numbers started as 0..5, so after the replay numbers[i] is the old index of the
				// name now at i; for example, if names[0] is "d", numbers[0] must be 3.
				Assert.Equal("abcdef"[numbers[i]].ToString(), names[i]);
				Assert.Equal(names[i], letters[i].ToString());
			}
			List<int> list = new List<int> { 0, 1, 2, 3, 4, 5 };
			int[] copy = { 0, 1, 2, 3, 4, 5 };
			ArrayUtils.randomizeList(ref list);
			ArrayUtils.randomizeSameOrder(ref copy);
			Assert.Equal(list.ToArray(), copy);
		}

		[Fact]
		public void AReplayOnADifferentLengthThrows()
		{
			int[] three = { 1, 2, 3 };
			List<int> two = new List<int> { 1, 2 };
			ArrayUtils.randomize(ref three);
			Assert.Throws<Exception>(() => ArrayUtils.randomizeListSameOrder(ref two));
			int[] four = { 1, 2, 3, 4 };
			Assert.Throws<Exception>(() => ArrayUtils.randomizeSameOrder(ref four));
		}

		[Fact]
		public void UnorderedComparisonIgnoresOrderAndCommonElementsFollowTheFirstArray()
		{
			int[] a = { 1, 2, 3 }, b = { 3, 1, 2 };
			Assert.True(ArrayUtils.compareArrays(a, b));
			Assert.False(ArrayUtils.compareOrderedArrays(a, b));
			Assert.True(ArrayUtils.compareOrderedArrays(a, new[] { 1, 2, 3 }));
			Assert.False(ArrayUtils.compareArrays(a, new[] { 1, 2, 4 }));
			// Matches keep the first array's order and its duplicates: 3, 5, 3, 2 against 1, 2, 3
			// gives 3, 3, 2.
			Assert.Equal(new List<int> { 3, 3, 2 }, ArrayUtils.getCommonElements(new[] { 3, 5, 3, 2 }, a));
			Assert.Equal("3;5", ArrayUtils.ArrayToString(new[] { 3, 5 }, ";"));
		}
	}
}
