/*
 * Serializable integer grid coordinate compared by value; the hash is x * 31 + y, so (1, 2) hashes
 * to 33, and ToString prints (1, 2).
 */
using System;

namespace SelbeRio.GameUtil
{
	[Serializable]
	public struct GridPoint
	{
		public int x;
		public int y;

		public GridPoint(int x, int y)
		{
			this.x = x;
			this.y = y;
		}

		public override bool Equals(object obj)
		{
			return obj is GridPoint && ((GridPoint)obj).x == this.x && ((GridPoint)obj).y == this.y;
		}

		public override int GetHashCode()
		{
			return this.x * 31 + this.y;
		}

		public override string ToString()
		{
			return "(" + this.x + ", " + this.y + ")";
		}
	}
}
