/*
 * Checks that setting generate on an AiurelActionListCreator rebuilds ProductConfig's six chapter
 * lists with the same content as before and clears the flag, two times running. Text flattens each
 * action to type/target/subType so that the lists compare by value.
 */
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
		public void TheGeneratorReplacesTheShippedChaptersWithTheSameListsEachTimeItIsToggled()
		{
			Play.Scene("Capitol");
			List<CapitolList> chapters = ProductConfig.getInstance().chapters;
			List<string> shipped = chapters.ConvertAll(Text);
			Assert.Equal(6, shipped.Count);
			AiurelActionListCreator generator = new GameObject("generator").AddComponent<AiurelActionListCreator>();
			for (int toggle = 0; toggle < 2; toggle++) {
				generator.generate = true;
				Play.Do("wait 0.05");
				Assert.False(generator.generate);
				Assert.Equal(shipped, chapters.ConvertAll(Text));
			}
		}
	}
}
