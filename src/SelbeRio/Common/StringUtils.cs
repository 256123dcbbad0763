/*
 * Converts a Resolution to text such as 1920x1080 and back; only width and height are kept, and
 * parsing reads the numbers on either side of the first 'x'.
 */
using UnityEngine;

namespace SelbeRio.Common
{
	public static class StringUtils
	{
		public static string resolutionToString(Resolution resolution)
		{
			return resolution.width + "x" + resolution.height;
		}

		public static Resolution stringToResolution(string text)
		{
			string[] parts = text.Split('x');
			return new Resolution() { width = int.Parse(parts[0]), height = int.Parse(parts[1]) };
		}
	}
}
