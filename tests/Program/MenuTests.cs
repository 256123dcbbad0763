/*
 * Tests the main menu scene through typed commands: the intro movie, the chapter buttons with the
 * buy box, key activation and the settings panel. Forget drops the SaveDataManager singleton, so a
 * test either starts from the saved settings or reads them back, instead of using the copy held in
 * memory. Layer reads a sound layer's current volume.
 */
using System.Reflection;
using SelbeRio.Interface;
using SelbeRio.Interface.Data;
using SelbeRio.Interface.InterfacePlayList;
using SelbeRio.Sound;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests.Program
{
	public class MenuTests
	{
		/// <summary>
		/// Clears the private static instance field by reflection, so the next getInstance call
		/// builds a new manager. PlayListTests and RuleTests also call it.
		/// </summary>
		public static void Forget()
		{
			typeof(SaveDataManager).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		}

		static float Layer(string name)
		{
			return SoundManager.getInstance().getLayerByName(name).Volume;
		}

		[Fact]
		public void TheIntroMoviePlaysUnskippableAndReturnsToTheMenu()
		{
			Play.Scene("Interface");
			// After 0.5 s the Movie scene is active with no skip or back control. Five seconds
			// later the menu is back.
			Play.Do("click intro", "wait 0.5");
			Assert.Equal("Movie", Engine.ActiveScene);
			Assert.Null(GameObject.Find("skip"));
			Assert.Null(GameObject.Find("back"));
			Play.Do("wait 5");
			Assert.Equal("Interface", Engine.ActiveScene);
		}

		[Fact]
		public void Cap1OpensTheChapterAtItsFirstLessonAndTheOthersShowTheBuyBoxWhileNotOwned()
		{
			Forget();
			Play.Scene("Interface");
			// Chapters 2 to 6 each open the buy box after 0.3 s, and buyBoxClose removes it,
			// without leaving the menu.
			for (int i = 2; i <= 6; i++) {
				Play.Do("click cap" + i, "wait 0.3");
				Assert.NotNull(GameObject.Find("BuyBox"));
				Play.Do("click buyBoxClose");
				Assert.Null(GameObject.Find("BuyBox"));
			}
			Assert.Equal("Interface", Engine.ActiveScene);
			// The index starts at 9. Opening chapter 1 still puts the indicator on element 1,
			// shows the lesson mark and leaves no cap2 button.
			ActionList.currentChapterIndex = 0;
			ActionList.currentChapter.currentIndex = 9;
			Play.Do("click cap1", "wait 0.5");
			Assert.Equal("Capitol", Engine.ActiveScene);
			Assert.Equal(0, ActionList.currentChapterIndex);
			Assert.Null(GameObject.Find("cap2"));
			Assert.Equal(GameObject.Find("1").transform.position, GameObject.Find("Indicator").transform.position);
			Assert.NotNull(GameObject.Find("lessonMark"));
		}

		[Fact]
		public void AKeyTypedInTheBuyBoxIsRefusedByTheLicenceServerAndUnlocksNothing()
		{
			// Runs once with a typed key and once with the field set to nothing. Each run starts
			// over with a fresh save manager.
			foreach (string key in new[] { "set keyField ABCD-1234", "set keyField" }) {
				Forget();
				Play.Scene("Interface");
				Play.Do("click cap2", key, "click activate", "wait 1");
				// In both runs the message reads DEMO and no key is recorded as used. cap2 still
				// opens the buy box and stays grayed out.
				Assert.Equal("DEMO", GameObject.Find("message").GetComponent<Text>().text);
				Assert.False(SaveDataManager.getInstance().UsedKeyToActivate);
				Play.Do("click buyBoxClose", "click cap2", "wait 0.5");
				Assert.NotNull(GameObject.Find("BuyBox"));
				Assert.Equal("Interface", Engine.ActiveScene);
				Assert.True(GameObject.Find("cap2").GetComponent<_2dxFX_GrayScale>().enabled);
			}
		}

		[Fact]
		public void SettingsChangeQualityAndTheThreeVolumesApplyThemToTheSoundLayersAndSaveThem()
		{
			Forget();
			Play.Scene("Interface");
			// Two qualityDown clicks show High. The three sliders set the music, sfx and voice
			// volumes.
			Play.Do("click settings", "click qualityDown", "click qualityDown", "set musicVolume 0.5", "set sfxVolume 0.25", "set voiceVolume 0.75");
			Assert.Equal("High", GameObject.Find("quality").GetComponent<UnityEngine.UI.Text>().text);
			Play.Do("click apply", "wait 0.2");
			Assert.Null(GameObject.Find("SettingsCanvas"));
			// Apply closes the settings canvas and sets quality level 3. It also puts the three
			// volumes on the BACKGROUND, SFX and VOICE layers, in that order.
			Assert.Equal(3, QualitySettings.GetQualityLevel());
			Assert.Equal(new[] { 0.5f, 0.25f, 0.75f }, new[] { Layer(SoundLayer.BACKGROUND), Layer(SoundLayer.SFX), Layer(SoundLayer.VOICE) });
			// A fresh manager after Forget reads the same values back, which shows that apply also
			// saved them.
			Forget();
			SaveDataManager saved = SaveDataManager.getInstance();
			Assert.Equal(new[] { 0.5f, 0.25f, 0.75f }, new[] { saved.backgroundVolume, saved.sfxVolume, saved.voiceVolume });
			Assert.Equal(3, saved.QualityLevel);
		}
	}
}
