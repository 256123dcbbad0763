/*
 * Download list for desktop: both getters return null, and parse only logs a warning that it
 * belongs to mobile platforms.
 */
using UnityEngine;
using SelbeRio.Interface.Android;

namespace SelbeRio.Interface.Video
{
	public class Aiurel4VideoList : IDownloadList
	{
		public override int[] getFileSizez()
		{
			return null;
		}
		
		public override string[] getFileNames()
		{
			return null;
		}

		public override void parse(string json)
		{
			Debug.LogWarning("This method should not be called if not runing on a mobile platform!");
		}

	}
}
