/*
 * Tests moving through chapter 1's play list: selecting and starting lessons, the movie controls,
 * the difficulty screen and a game's return to the chapter. It also covers a Movie scene loaded
 * with no movie pending and the debug game list. At checks the active scene together with the
 * chapter's current action index. Selected checks that the indicator sits on a given element.
 */
using SelbeRio.Interface;
using SelbeRio.Interface.InterfacePlayList;
using SelbeRio.Sound;
using UnityEngine;
using Xunit;

namespace Tests.Program
{
	public class PlayListTests
	{
		/// <summary>
		/// Both must hold together, since the index alone does not say which scene is showing.
		/// </summary>
		static void At(int index, string scene)
		{
			Assert.Equal(scene, Engine.ActiveScene);
			Assert.Equal(index, ActionList.currentChapter.currentIndex);
		}

		static void Selected(string element)
		{
			// Compares world positions, so the indicator has to sit exactly on the element.
			Assert.Equal(GameObject.Find(element).transform.position, GameObject.Find("Indicator").transform.position);
		}

		/// <summary>
		/// Starts the menu and opens chapter 1, allowing 0.5 s for the scene change.
		/// </summary>
		static void OpenChapter1()
		{
			Play.Scene("Interface");
			Play.Do("click cap1", "wait 0.5");
		}

		[Fact]
		public void SelectingThenPlayOrADoubleClickStartsTheChosenLesson()
		{
			OpenChapter1();
			// A single click only selects: the indicator moves to element 3, while the index stays
			// 0 and the Capitol scene stays up. Play then jumps to index 5.
			Play.Do("click 3");
			Selected("3");
			At(0, "Capitol");
			Play.Do("click play", "wait 0.5");
			At(5, "Movie");
			// A double click on element 5 starts it without play, at index 9.
			Play.Do("click back", "wait 0.5", "click 5", "click 5", "wait 0.5");
			At(9, "Movie");
		}

		[Fact]
		public void ALessonMovieEndRestartBackSkipAndContinueMoveAlongThePlayList()
		{
			OpenChapter1();
			Play.Do("click play", "wait 0.5");
			At(0, "Movie");
			// The first lesson movie shows no restart button. 5.5 s later, at index 1, there is no
			// skip button.
			Assert.Null(GameObject.Find("restart"));
			Play.Do("wait 5.5");
			At(1, "Movie");
			Assert.Null(GameObject.Find("skip"));
			// Restart goes back to index 0, and back returns to the chapter screen at index 0.
			// Skip moves on to index 1, and continue reaches the difficulty screen at index 2.
			Play.Do("click restart", "wait 0.5");
			At(0, "Movie");
			Play.Do("click back", "wait 0.5");
			At(0, "Capitol");
			Play.Do("click play", "wait 0.5", "click skip", "wait 0.5");
			At(1, "Movie");
			Play.Do("click continue", "wait 0.5");
			At(2, "Dificulty");
		}

		[Fact]
		public void TheDifficultySetsTheLevelAndAGamesEndReturnsToTheChapterWithTheNextLessonSelected()
		{
			MenuTests.Forget();
			DificultyLevel.SelectedDifficulty = 0;
			Play.Scene("Interface");
			// SFX is set to 0.3 first, so the game scene can be checked to keep that volume.
			Play.Do("click settings", "set sfxVolume 0.3", "click apply", "wait 0.2");
			Play.Do("click cap1", "wait 0.5", "click 2", "click play", "wait 0.5", "click continue", "wait 0.5");
			At(2, "Dificulty");
			// Clicking mare sets difficulty 1 and loads cap1game1 at index 3.
			Play.Do("click mare", "wait 0.5");
			Assert.Equal(1, DificultyLevel.SelectedDifficulty);
			At(3, "cap1game1");
			Assert.Equal(0.3f, SoundManager.getInstance().getLayerByName(SoundLayer.SFX).Volume);
			// Ending the game as GOOD leads back to the chapter at index 5 with element 3
			// selected.
			Object.FindObjectOfType<MainGameScript>().die(MainGameScript.STATUS.GOOD);
			Play.Do("wait 0.5");
			At(5, "Capitol");
			Selected("3");
		}

		[Fact]
		public void TheVideoControlsHideWhenIdleAndReturnOnAMouseMoveEvenWhileHiding()
		{
			OpenChapter1();
			// After 4.5 s paused and idle, controls sit at y −6 and topBar at 6. A mouse move
			// brings them back to −4 and 4 within 0.6 s.
			Play.Do("click play", "wait 0.5", "click pause", "wait 4.5");
			Assert.Equal(-6f, GameObject.Find("controls").transform.position.y, 2);
			Assert.Equal(6f, GameObject.Find("topBar").transform.position.y, 2);
			Play.Do("move 1 1", "wait 0.6");
			Assert.Equal(-4f, GameObject.Find("controls").transform.position.y, 2);
			Assert.Equal(4f, GameObject.Find("topBar").transform.position.y, 2);
			// The second move comes after another 3.5 s idle and still brings both bars back.
			Play.Do("wait 3.5", "move 2 2", "wait 0.6");
			Assert.Equal(-4f, GameObject.Find("controls").transform.position.y, 2);
			Assert.Equal(4f, GameObject.Find("topBar").transform.position.y, 2);
		}

		[Fact]
		public void AMovieSceneWithNoMoviePendingGoesBackToTheMenu()
		{
			Play.Scene("Interface");
			// Loaded directly, with no movie prepared. The scene returns to Interface within 0.5
			// s.
			UnityEngine.SceneManagement.SceneManager.LoadScene("Movie");
			Play.Do("wait 0.5");
			Assert.Equal("Interface", Engine.ActiveScene);
		}

		[Fact]
		public void AGameOpenedFromTheDebugListComesBackWithTheIndicatorGreenOrRed()
		{
			Play.Scene("Debug");
			foreach (int status in new[] { MainGameScript.STATUS.GOOD, MainGameScript.STATUS.BAD }) {
				Play.Do("click Piramida", "wait 0.2");
				Assert.Equal("Piramida", Engine.ActiveScene);
				Object.FindObjectOfType<MainGameScript>().die(status);
				Play.Do("wait 0.5");
				Assert.Equal("Debug", Engine.ActiveScene);
				Color color = GameObject.Find("DebugBuildStateIndicator").GetComponent<SpriteRenderer>().color;
				// The status is used as a number: status 1 expects red 0 and green 1, and status 0
				// the opposite.
				Assert.Equal(new[] { 1f - status, status }, new[] { color.r, color.g });
			}
		}
	}
}
