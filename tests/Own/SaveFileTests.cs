using System.IO;
using SelbeRio.Common;
using UnityEngine;
using Xunit;

namespace Tests.Own
{
	public class SaveFileTests
	{
		[Fact]
		public void ValuesWrittenAndFlushedAreReadBackAndChangedInPlace()
		{
			Engine.Reset();
			string data = Path.Combine(Path.GetTempPath(), "own-save-test");
			if (Directory.Exists(data))
				Directory.Delete(data, true);
			Engine.PersistentDataPath = data;
			JSONSaveFile file = new JSONSaveFile("saves", "settings.json", false);
			Assert.True(file.newSaveFile);
			file["volume"].AsFloat = 0.126f;
			file["version"].AsInt = 6;
			file["intro"].AsBool = true;
			file["resolution"] = "1024x768";
			file.flush();
			Assert.True(File.Exists(Path.Combine(data, "saves", "settings.json")));

			JSONSaveFile read = new JSONSaveFile("saves", "settings.json", false);
			Assert.False(read.newSaveFile);
			Assert.Equal(0.126f, read["volume"].AsFloat);
			Assert.Equal(6, read["version"].AsInt);
			Assert.True(read["intro"].AsBool);
			Assert.Equal("1024x768", (string)read["resolution"]);
			Assert.Equal(0, read["missing"].AsInt);
			read["version"].AsInt = 7;
			read.flush();
			Assert.Equal(7, new JSONSaveFile("saves", "settings.json", false)["version"].AsInt);
		}
	}
}
