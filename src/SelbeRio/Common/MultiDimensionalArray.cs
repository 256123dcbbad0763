/*
 * Serializable wrapper holding a single T array of the given size, filled with default values.
 */
using System;

namespace SelbeRio.Common
{
	[Serializable]
	public class MultiDimensionalArray<T>
	{
		public T[] elements;

		public MultiDimensionalArray(int size)
		{
			this.elements = new T[size];
		}
	}
}
