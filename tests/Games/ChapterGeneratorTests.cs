using System.Collections.Generic;
using SelbeRio;
using UnityEngine;
using Xunit;

namespace Tests.Games
{
	public class ChapterGeneratorTests
	{
		static string Text(CapitolList list)
		{
			string text = string.Empty;
			foreach (SelbeRio.Interface.InterfacePlayList.InterfaceAction action in list.elements)
				text += action.type + "/" + action.target + "/" + action.subType + " ";
			return text;
		}

		[Fact]
		public void TheShippedChaptersAreTheListsTheGeneratorMakes()
		{
			Play.Scene("Capitol");
			List<CapitolList> chapters = ProductConfig.getInstance().chapters;
			Assert.Equal(6, chapters.Count);
			AiurelActionListCreator generator = new GameObject("generator").AddComponent<AiurelActionListCreator>();
			generator.generate = true;
			try {
				Play.Do("wait 0.05");
				Assert.False(generator.generate);
				Assert.Equal(12, chapters.Count);
				for (int i = 0; i < 6; i++)
					Assert.Equal(Text(chapters[6 + i]), Text(chapters[i]));
			} finally {
				chapters.RemoveRange(6, chapters.Count - 6);
			}
		}
	}
}
