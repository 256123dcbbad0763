/*
 * Range rules decide which numbers a Randomizer may not draw. Both keep drawn numbers in blocks:
 * NoRepeat blocks every number drawn since the last Reset, while SemiRandom blocks only the most
 * recent one, so with more than one number in range a rule-based draw never repeats the previous
 * number.
 */
using System.Collections.Generic;

namespace SelbeRio.GameUtil
{
	public static class RandomizerRules
	{
		public abstract class RangeRule : IRandomizerRule<int>
		{
			public int min;
			public int max;
			protected List<int> blocks = new List<int>();

			public abstract bool IsBlocked(int arg);

			public void addBlock(int arg)
			{
				this.blocks.Add(arg);
			}

			public void removeBlock(int arg)
			{
				this.blocks.Remove(arg);
			}

			public int getLastBlock()
			{
				// Throws on an empty list; SemiRandom checks Count first.
				return this.blocks[this.blocks.Count - 1];
			}

			public bool hasNumbersLeft()
			{
				return this.getNumbersLeft() > 0;
			}

			public int getNumbersLeft()
			{
				int left = 0;
				for(int i = this.min; i <= this.max; i++)
				{
					if(!this.IsBlocked(i))
					{
						left++;
					}
				}
				return left;
			}

			public void Reset()
			{
				this.blocks.Clear();
			}
		}

		public class NoRepeat : RangeRule
		{
			public override bool IsBlocked(int arg)
			{
				return this.blocks.Contains(arg);
			}
		}

		public class SemiRandom : RangeRule
		{
			public override bool IsBlocked(int arg)
			{
				return this.blocks.Count > 0 && this.getLastBlock() == arg;
			}
		}
	}
}
