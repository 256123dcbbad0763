/*
 * Checks that the chapter screen resolves the numbered children of cap5 into lessons and games in
 * turn, with a box collider on each lesson and a circle one on each game, and that the resolver
 * removes itself. It also checks that clicking child 6 moves the indicator and shows the game
 * mark, and that an element to resolve takes its type and number from a name such as joc3 or
 * Lesson4.
 */
using SelbeRio.Interface.CapitolInterface;
using UnityEngine;
using Xunit;

namespace Tests.Games
{
	public class ChapterScreenTests
	{
		[Fact]
		public void TheResolverTurnsNumberedChildrenIntoLessonsAndGamesInTurnAndRemovesItself()
		{
			// The index has to be set before the scene loads to pick the chapter, and is put back
			// to 0 right after so later tests start from chapter 0.
			SelbeRio.Interface.InterfacePlayList.ActionList.currentChapterIndex = 4;
			Play.Scene("Capitol");
			SelbeRio.Interface.InterfacePlayList.ActionList.currentChapterIndex = 0;
			GameObject container = GameObject.Find("cap5");
			Assert.Null(container.GetComponent<CapButtonResolver>());
			string resolved = string.Empty;
			foreach (Transform child in container.transform) {
				Element element = child.GetComponent<Element>();
				bool lesson = element.type == CapElementType.LESSON;
				Assert.Equal(lesson, child.GetComponent<BoxCollider2D>() != null);
				Assert.Equal(!lesson, child.GetComponent<CircleCollider2D>() != null);
				resolved += (lesson ? "L" : "G") + element.ElementID;
			}
			Assert.Equal("L1G1L2G2L3G3L4", resolved);
			Play.Do("click 6");
			Assert.Equal(new Vector3(2f, 1f, 0f), GameObject.Find("Indicator").transform.position);
			Assert.NotNull(GameObject.Find("gameMark"));
		}

		[Fact]
		public void AnElementToResolveTakesItsTypeAndNumberFromItsName()
		{
			Play.Scene("Capitol");
			Element joc = new GameObject("joc3").AddComponent<Element>();
			Element lesson = new GameObject("Lesson4").AddComponent<Element>();
			joc.tryToResolve = lesson.tryToResolve = true;
			// The preset GAME is expected to be overwritten by the name.
			lesson.type = CapElementType.GAME;
			Play.Do("wait 0.1");
			Assert.Equal(CapElementType.GAME, joc.type);
			Assert.Equal(3, joc.ElementID);
			Assert.Equal(CapElementType.LESSON, lesson.type);
			Assert.Equal(4, lesson.ElementID);
			Assert.False(joc.tryToResolve);
		}
	}
}
