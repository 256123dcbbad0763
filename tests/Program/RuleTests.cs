/*
 * Checks the menu's rules one at a time. It covers how an action's target name parses into a
 * lesson or game element, how an element picks the chapter's current action, and the full walk
 * through chapter 1 with ProccessAction. It also covers the settings file's defaults, range checks
 * and version upgrade, the Android store answers, and the single hand-over of a movie config.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using SelbeRio.Interface;
using SelbeRio.Interface.CapitolInterface;
using SelbeRio.Interface.Data;
using SelbeRio.Interface.DRM;
using SelbeRio.Interface.InterfacePlayList;
using SelbeRio.Interface.Navigation;
using UnityEngine;
using Xunit;

namespace Tests.Program
{
	public class RuleTests
	{
		/// <summary>
		/// Wraps the target in a MOVIE action with subtype PART and returns the parsed element's
		/// type and ID, for example "LESSON 4".
		/// </summary>
		static string Parse(string target)
		{
			IElement element = new InterfaceAction(ActionType.MOVIE, target, ActionSubType.PART).parseName();
			return element.getElementType() + " " + element.getElementID();
		}

		[Fact]
		public void ParseNameTellsLessonsGameIntrosGamesAndEmptyTargetsApart()
		{
			// cap3part4 is lesson 4, and both c2i3 and cap6game2 are games. A NONE action with an
			// empty target parses to null.
			Assert.Equal("LESSON 4", Parse("cap3part4"));
			Assert.Equal("GAME 3", Parse("c2i3"));
			Assert.Equal("GAME 2", Parse("cap6game2"));
			Assert.Null(new InterfaceAction(ActionType.NONE, string.Empty, ActionSubType.NONE).parseName());
		}

		[Fact]
		public void AnElementSelectsTheFirstActionOfItsLessonOrGameAndAnUnknownOneChangesNothing()
		{
			ActionList.currentChapterIndex = 0;
			ActionList chapter = ActionList.currentChapter;
			// Game 2 maps to index 6 and lesson 5 to index 17. Lesson 9 matches nothing in chapter
			// 1, so the index stays at 17.
			chapter.setCurrentActionFromElement(new ElementMetadata(CapElementType.GAME, 2));
			Assert.Equal(6, chapter.currentIndex);
			chapter.setCurrentActionFromElement(new ElementMetadata(CapElementType.LESSON, 5));
			Assert.Equal(17, chapter.currentIndex);
			chapter.setCurrentActionFromElement(new ElementMetadata(CapElementType.LESSON, 9));
			Assert.Equal(17, chapter.currentIndex);
		}

		[Fact]
		public void ProccessActionStepsThroughMoviesDifficultyGamesAndNoneAndPastTheEndToTheChapterScreen()
		{
			Play.Scene("Interface");
			ActionList.currentChapterIndex = 0;
			ActionList chapter = ActionList.currentChapter;
			// Reset starts the chapter from the beginning, and the loop ends once CurrentAction is
			// null.
			chapter.Reset();
			string visited = string.Empty;
			while (chapter.CurrentAction != null) {
				// Each step records the index reached and the scene the Navigator is set to load,
				// with 0.1 s allowed for the scene to change.
				chapter.ProccessAction(true);
				visited += chapter.currentIndex + ":" + Navigator.getInstance().sceneToLoad + " ";
				Play.Do("wait 0.1");
			}
			// After each game the index advances by two, for example from 3 straight to 5. The
			// last step, at 18, leaves the chapter screen with element 9 selected.
			Assert.Equal("1:Movie 2:Dificulty 3:cap1game1 5:Capitol 6:Movie 7:cap1game2 9:Capitol 10:Movie 11:cap1game3 13:Capitol 14:Movie 15:cap1game4 17:Capitol 18:Capitol ", visited);
			Assert.Equal("Capitol", Engine.ActiveScene);
			Assert.Equal(GameObject.Find("9").transform.position, GameObject.Find("Indicator").transform.position);
		}

		/// <summary>
		/// Points the persistent data path at a cleared temporary folder and drops the save
		/// manager, so the next getInstance call starts with no settings file. It returns the path
		/// where that file is expected.
		/// </summary>
		static string SaveFile()
		{
			Engine.Reset();
			Engine.PersistentDataPath = Path.Combine(Path.GetTempPath(), "edu-test-save");
			if (Directory.Exists(Engine.PersistentDataPath))
				Directory.Delete(Engine.PersistentDataPath, true);
			MenuTests.Forget();
			return Path.Combine(Engine.PersistentDataPath, "EduGame", "settings.json");
		}

		static string Saved(string file, string key)
		{
			// Reads the file as a flat JSON object of string values and returns one of them. A
			// missing key throws.
			return JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file))[key];
		}

		[Fact]
		public void ANewSaveFileHoldsTheDefaultsAndAVolumeOutOfRangeIsRefused()
		{
			string file = SaveFile();
			SaveDataManager settings = SaveDataManager.getInstance();
			// Values outside 0 to 1 throw a plain Exception, and Assert.Throws requires that exact
			// type.
			Assert.Throws<Exception>(() => settings.sfxVolume = 1.5f);
			Assert.Throws<Exception>(() => settings.backgroundVolume = -0.1f);
			// Reloading shows the refused values were not kept. The defaults are 0.126, 0.7, 1 and
			// 1 for background, sfx, voice and movie.
			MenuTests.Forget();
			settings = SaveDataManager.getInstance();
			Assert.Equal(new[] { 0.126f, 0.7f, 1f, 1f }, new[] { settings.backgroundVolume, settings.sfxVolume, settings.voiceVolume, settings.MovieVolume });
			Assert.Equal(QualitySettings.GetQualityLevel(), settings.QualityLevel);
			Assert.False(settings.playedIntro);
			// The new file is written as version 7.
			Assert.Equal("7", Saved(file, "VERSION"));
		}

		[Fact]
		public void AnOlderSaveFileIsUpgradedToTheCurrentVersionAndKeepsItsValues()
		{
			string file = SaveFile();
			Directory.CreateDirectory(Path.GetDirectoryName(file));
			// A version 3 file holding sfx 0.3 and four flags.
			File.WriteAllText(file, "{\"VERSION\":\"3\",\"SFX_VOLUME\":\"0.3\",\"GGS_ASK_STATE\":\"false\",\"GGS_AUTO_LOGIN\":\"false\",\"USED_KEY\":\"true\",\"PROMPT_FOR_UPDATE\":\"false\"}");
			SaveDataManager settings = SaveDataManager.getInstance();
			// After loading, sfx 0.3 and the ask state false stay. Auto login, used key and prompt
			// for update come back as true, false and true, the opposite of what the file held.
			// The file is rewritten as version 7.
			Assert.Equal(0.3f, settings.sfxVolume);
			Assert.False(settings.GGSAskState);
			Assert.True(settings.GGSAutoLogin);
			Assert.False(settings.UsedKeyToActivate);
			Assert.True(settings.promptForUpdate);
			Assert.Equal("7", Saved(file, "VERSION"));
		}

		[Fact]
		public void TheStoreAnswersUnsupportedAndUnpaid()
		{
			AndroidDRM drm = new AndroidDRM();
			// Both values start as null, and Assert.False fails on null, so the asserts also show
			// that each event fired.
			bool? supported = null, purchased = null;
			drm.SuportStatusUpdated += s => supported = s;
			drm.PurchaseStatusUpdated += p => purchased = p;
			drm.QuerySupport();
			drm.QueryPurchaseStatus();
			Assert.False(supported);
			Assert.False(purchased);
		}

		[Fact]
		public void AMovieConfigIsHandedOverOnce()
		{
			// Consume returns the created config once, then null.
			MovieConfig.Create("intro.mp4", "Interface", "Interface", true, true, false, false, true, MovieConfig.MovieType.NORMAL);
			Assert.Equal("intro.mp4", MovieConfig.Consume().targetMovie);
			Assert.Null(MovieConfig.Consume());
		}
	}
}
