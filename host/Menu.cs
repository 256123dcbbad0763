// The program's own scenes: main menu, chapter screen, movie player, difficulty choice and the debug scene list.
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using RenderHeads.Media.AVProVideo;
using SelbeRio.Events;
using SelbeRio.Interface;
using SelbeRio.Interface.CapitolInterface;
using SelbeRio.Interface.DebugUtils;
using SelbeRio.Interface.Navigation;
using SelbeRio.Interface.UI;
using SelbeRio.Interface.Video;

namespace Host
{
	public static class Menu
	{
		/// <summary>
		/// Scene names in the debug scene's button order; each button is named after its entry.
		/// </summary>
		public static readonly string[] Games = {
			"BubbleMatch", "CavalerDresser", "CosGoingUp", "FaceMatch", "FaceMatchNew", "FaraonDecor", "Fishing", "FlowLevelManager",
			"FrigaruieMain", "Ghicitoare", "IceCracker", "LabirintLevelManager", "MemoryGame", "NoGoodIdeasGame", "Piramida", "RollingDown",
			"SperietoareShooter", "TissueColor", "TrainDriverSimulator", "TrainSmoker", "WheelFinder", "WizzardIceLevelManager", "WoodPieceCalc", "WoodRotate",
		};

		/// <summary>
		/// Every menu scene starts with a camera and an EventSystem.
		/// </summary>
		static void Screen()
		{
			Build.Camera();
			Build.Obj<EventSystem>("EventSystem");
		}

		[Scene("Interface")]
		static void Interface()
		{
			Screen();
			MainInterface main = Build.Obj<MainInterface>("MainInterface");
			Build.SpriteBox("intro", null, 0f, 3f, 1.6f, 1f).AddComponent<CapButton>();
			// Chapter buttons cap1 to cap6 sit 2.5 apart, from x -5 to 7.5 on the middle line,
			// below the intro button.
			for (int i = 1; i <= 6; i++)
				Build.SpriteBox("cap" + i, null, -7.5f + 2.5f * i, 0f, 1.6f, 1f).AddComponent<CapButton>();
			main.settingsButton = Build.Button("settings", null, 7f, 4f, "Settings");

			// The settings canvas is passed through Build.Off. Its quality text sits between two
			// arrow buttons, with the three volume sliders stacked below at y 1, 0 and -1.
			GameObject canvas = Build.Off(Build.UI("SettingsCanvas"));
			SettingsCanvas settings = canvas.AddComponent<SettingsCanvas>();
			settings.qualityText = Build.Text("quality", canvas, string.Empty, 0f, 2f);
			settings.qualityButtons = new[] { Build.Button("qualityDown", canvas, -2f, 2f, "<"), Build.Button("qualityUp", canvas, 2f, 2f, ">") };
			settings.musicVolumeSlider = Build.Slider("musicVolume", canvas, 0f, 1f);
			settings.sfxVolumeSlider = Build.Slider("sfxVolume", canvas, 0f, 0f);
			settings.voiceVolumeSlider = Build.Slider("voiceVolume", canvas, 0f, -1f);
			settings.applyButton = Build.Button("apply", canvas, -1f, -2.5f, "Apply");
			settings.closeButton = Build.Button("close", canvas, 1f, -2.5f, "Close");
			main.settingsCanvas = settings;

			// The buy box is passed through Build.Off and holds a fixed message, a key field and
			// two buttons.
			main.buyBox = Build.Off(Build.UI("BuyBox"));
			Build.Add<Image>(main.buyBox);
			main.buyBoxMessage = Build.Text("message", main.buyBox, "Full version required");
			main.keyField = Build.Add<InputField>(Build.UI("keyField", main.buyBox, 0f, -0.5f));
			main.activateButton = Build.Button("activate", main.buyBox, -1.5f, -1.5f, "Activate");
			main.buyBoxCloseButton = Build.Button("buyBoxClose", main.buyBox, 1.5f, -1.5f, "Close");
		}

		[Scene(Navigator.CAPITOL_SCENE)]
		static void Capitol()
		{
			Screen();
			CapitolInterface screen = Build.Obj<CapitolInterface>("CapitolInterface");
			// An empty array rather than null.
			screen.capitolInterfaceSounds = new AudioClip[0];
			screen.backButton = Build.SpriteBox("back", null, -7f, 4f, 1.6f, 1f);
			screen.playButton = Build.SpriteBox("play", null, 7f, -4f, 1.6f, 1f);
			InterfaceIndicator indicator = Build.Obj<InterfaceIndicator>("Indicator");
			// Both marks are children of the indicator and passed through Build.Off.
			indicator.indicators = new[] { Build.Off(Build.Obj("lessonMark", indicator.gameObject)), Build.Off(Build.Obj("gameMark", indicator.gameObject)) };
			Build.Sprite(indicator.indicators[0]);
			Build.Sprite(indicator.indicators[1]);
			screen.indicator = indicator;
			// Six containers cap1 to cap6, each passed through Build.Off; container 5 (c 4) gets 7
			// numbered marks and the others get 9.
			screen.capitols = new GameObject[6];
			for (int c = 0; c < 6; c++) {
				GameObject container = Build.Off(Build.Obj("cap" + (c + 1)));
				Build.Add<CapButtonResolver>(container);
				int count = c == 4 ? 7 : 9;
				for (int n = 1; n <= count; n++)
					Build.Sprite(Build.Obj(n.ToString(), container, -10f + 2f * n, n % 2 == 0 ? 1f : -1f));
				screen.capitols[c] = container;
			}
		}

		[Scene(Navigator.MOVIE_SCENE)]
		static void Movie()
		{
			Screen();
			FullscreenPlayer player = Build.Obj<FullscreenPlayer>("FullscreenPlayer");
			player.display = Build.UI("display").AddComponent<DisplayUGUI>();
			player.display.color = Color.black;

			Image frame = Build.UI("controls", null, 0f, -4f).AddComponent<Image>();
			player.buttonFrame = frame;
			// Play and pause share one spot at (-3, 0) in the frame; pause alone is passed through
			// Build.Off.
			player.playButton = Build.Button("play", frame.gameObject, -3f, 0f, "Play");
			player.pauseButton = Build.Button("pause", frame.gameObject, -3f, 0f, "Pause");
			Build.Off(player.pauseButton.gameObject);
			player.stopButton = Build.Button("stop", frame.gameObject, -2f, 0f, "Stop");
			player.seekBar = Build.Slider("seekBar", frame.gameObject, 1f, 0f);
			player.volumeSlider = Build.Slider("volume", frame.gameObject, 4f, 0f);

			GameObject top = Build.Obj("topBar", null, 0f, 4f);
			// Back and skip are sprite boxes in the top bar with MouseEventSystem, not UI buttons.
			player.backButton = Build.SpriteBox("back", top, -7f, 0f, 1.6f, 1f).AddComponent<MouseEventSystem>();
			player.skipButton = Build.SpriteBox("skip", top, 7f, 0f, 1.6f, 1f).AddComponent<MouseEventSystem>();
			player.continueButton = Build.Button("continue", null, 2f, 0f, "Continue");
			player.restartButton = Build.Button("restart", null, -2f, 0f, "Restart");

			VideoControlsManager controls = Build.Obj<VideoControlsManager>("VideoControlsManager");
			// The control frame hides at (0, -6) and the top bar at (0, 6).
			controls.elements = new[] { Slide(frame.gameObject, 0f, -6f), Slide(top, 0f, 6f) };
		}

		/// <summary>
		/// Captures the object's current world position as visible, so it must run after the object
		/// is placed. The hidden position is absolute, not an offset.
		/// </summary>
		static VideoControlElement Slide(GameObject go, float hiddenX, float hiddenY)
		{
			VideoControlElement element = go.AddComponent<VideoControlElement>();
			element.visiblePosition = go.transform.position;
			element.hiddenPosition = new Vector3(hiddenX, hiddenY, 0f);
			return element;
		}

		[Scene(Navigator.DIFICULTY_SCENE)]
		static void Dificulty()
		{
			Screen();
			DificultySelector selector = Build.Obj<DificultySelector>("DificultySelector");
			selector.medieButton = Build.SpriteBox("medie", null, -3f, 0f, 3f, 2f);
			selector.mareButton = Build.SpriteBox("mare", null, 3f, 0f, 3f, 2f);
		}

		[Scene(Navigator.DEBUG_SCENE)]
		static void DebugList()
		{
			Screen();
			DebugBuildStateIndicator indicator = Build.Obj<DebugBuildStateIndicator>("DebugBuildStateIndicator", null, 0f, 4.5f);
			indicator.sRenderer = Build.Sprite(indicator.gameObject);
			// Four columns at x -6, -2, 2, 6, with one row per four games stepping down 1 from y
			// 3; RollingDown (i 15) lands in column 3, row 3, that is (6, 0). Labels are empty,
			// but each button object carries the game name, which click commands can find.
			for (int i = 0; i < Games.Length; i++) {
				Button button = Build.Button(Games[i], null, -6f + 4f * (i % 4), 3f - (i / 4), string.Empty);
				button.gameObject.AddComponent<DebugSceneButton>();
			}
		}
	}
}
