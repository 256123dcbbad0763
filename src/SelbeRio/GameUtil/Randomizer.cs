/*
 * Draws integers from the inclusive range min to max, using a rule to block numbers already handed
 * out. The default rule, NoRepeat, gives each number once per round; when no numbers are left the
 * rule is reset, or, with autoReset off, an exception is thrown.
 */
using System.Collections.Generic;
using UnityEngine;

namespace SelbeRio.GameUtil
{
	public class Randomizer
	{
		public IRandomizerRule<int> randomRule;

		private int min;
		private int max;
		private bool autoReset;

		public Randomizer(int min, int max, bool autoReset = true) : this(min, max, autoReset, new RandomizerRules.NoRepeat())
		{
		}

		/// <summary>
		/// Covers the array's indexes, 0 to Length - 1.
		/// </summary>
		public Randomizer(System.Array array, bool autoReset) : this(0, array.Length - 1, autoReset)
		{
		}

		private Randomizer(int min, int max, bool autoReset, RandomizerRules.RangeRule rule)
		{
			this.min = min;
			this.max = max;
			this.autoReset = autoReset;
			rule.min = min;
			rule.max = max;
			this.randomRule = rule;
		}

		public static Randomizer CreateRandomizer<TRule>(int min, int max, bool autoReset = true) where TRule : RandomizerRules.RangeRule, new()
		{
			return new Randomizer(min, max, autoReset, new TRule());
		}

		public int getRandom(bool allowRepeat = false)
		{
			if(allowRepeat)
			{
				// Random.Range excludes its int upper bound, hence max + 1; these draws skip the
				// rule and block nothing.
				return UnityEngine.Random.Range(this.min, this.max + 1);
			}
			if(!this.randomRule.hasNumbersLeft())
			{
				if(!this.autoReset)
				{
					throw new System.Exception("Randomizer has no numbers left, reset its rule first!");
				}
				this.randomRule.Reset();
			}
			List<int> numbers = new List<int>();
			for(int i = this.min; i <= this.max; i++)
			{
				if(!this.randomRule.IsBlocked(i))
				{
					numbers.Add(i);
				}
			}
			// Example: with NoRepeat over 1 to 3 after drawing 2, the candidates are 1 and 3.
			int number = numbers[UnityEngine.Random.Range(0, numbers.Count)];
			this.randomRule.addBlock(number);
			return number;
		}
	}
}
