/*
 * Plays one fullscreen movie described by a MovieConfig consumed in Start, with play, pause, stop,
 * volume and seek controls plus back, skip, restart and continue navigation. Start wires the
 * controls and listeners, then GetConfig loads the video. The player becomes usable once AVPro
 * reports ReadyToPlay or FirstFrameReady: playerStateChanged then caches mediaPlayer, which
 * checkVideo tests before any playback call. When the video finishes or is skipped, navigation
 * goes either to the config's target scene or to the current chapter's next action, and all
 * navigation paths share canClick so only one fires.
 */
using UnityEngine;
using System.IO;
using RenderHeads.Media.AVProVideo;
using UnityEngine.UI;
using SelbeRio.Events;
using SelbeRio.Interface.Events;
using SelbeRio.Data;

namespace SelbeRio.Interface.Video
{
	[RequireComponent(typeof(MediaPlayer))]
	public class FullscreenPlayer : MonoBehaviour {

		/// <summary>
		/// While true, Start installs the save data manager as settings and creates its own
		/// MovieConfig for a fixed clip before GetConfig consumes it.
		/// </summary>
		public static bool isDebug = true;
		/// <summary>
		/// Container Frame for additional buttons
		/// </summary>
		public Image buttonFrame;
		public Button playButton;
		public Button pauseButton;
		public Button stopButton;
		public MouseEventSystem backButton;
		public MouseEventSystem skipButton;
		public Slider volumeSlider;
		public Slider seekBar;
		public Button continueButton;
		public Button restartButton;
		
		public DisplayUGUI display;

		
		private MediaPlayer video;
		MovieConfig config;
		/// <summary>
		/// Cleared by each navigation action; set again by LoadVideo and GetConfig.
		/// </summary>
		private bool canClick;
		private BaseMediaPlayer mediaPlayer;
		private ISettings settings;
		/// <summary>
		/// True while the user drags the seek bar, when Update seeks instead of following playback
		/// time.
		/// </summary>
		private bool seeking;
		/// <summary>
		/// Set by NavigationCompleteEvent; keyboard skipping in Update waits for it.
		/// </summary>
		private bool sceneLoadFinished = false;

		void Start()
		{
			if(isDebug)
			{
				SettingsFactory.setSettingsReference(Interface.Data.SaveDataManager.getInstance());
				MovieConfig.Create("cap1part2.mp4", "Interface", "Interface", true, true, true, true, false, MovieConfig.MovieType.NORMAL);
			}

			video = gameObject.GetComponent<MediaPlayer>();
			this.settings = SettingsFactory.Settings;
			this.volumeSlider.value = settings.MovieVolume;
			this.volumeSlider.onValueChanged.AddListener(this.movieVolumeChange);
			playButton.onClick.AddListener(Play);
			pauseButton.onClick.AddListener(Pause);
			stopButton.onClick.AddListener(Stop);
			backButton.MouseEvent += goBack;
			if(skipButton != null)skipButton.MouseEvent += doSkip;
			video.Events.AddListener(playerStateChanged);

			NavigationEventSystem.getInstance().NavigationCompleteEvent +=  doNavComplete;
			
			GetConfig();
			
			return;
		}

		/// <summary>
		/// The value is always saved to settings; a player that is not loaded yet picks it up in
		/// playerStateChanged once ready.
		/// </summary>
		void movieVolumeChange(float value)
		{
			settings.MovieVolume = value;

			if(this.checkVideo()){
				this.mediaPlayer.SetVolume(value);
			}
		}

		public void Play()
		{
			if(checkVideo()){
				mediaPlayer.Play();
				if(config.showControlUI){
					this.pauseButton.gameObject.SetActive(true);
					this.playButton.gameObject.SetActive(false);
				}
			}else{
				// No player yet, so the configured movie is reloaded and playback starts from
				// playerStateChanged once it is ready.
				LoadVideo(config.targetMovie);
				
			}
			
			return;
		}

		public void Pause()
		{
			if(checkVideo()){
				mediaPlayer.Pause();
				if(config.showControlUI){
					
					this.pauseButton.gameObject.SetActive(false);
					this.playButton.gameObject.SetActive(true);
				}
			}
			return;
		}

		public void Stop()
		{
			if(checkVideo()){
				mediaPlayer.Stop();
				UnloadCurrentVideo();
				if(config.showControlUI){
					this.pauseButton.gameObject.SetActive(false);
					this.playButton.gameObject.SetActive(true);
				}
			}
			return;
		}

		void playerStateChanged(MediaPlayer target, MediaPlayerEvent.EventType type, ErrorCode error)
		{
			// On a playback error the player falls back to the Interface scene.
			if(type == MediaPlayerEvent.EventType.Error){
				loadScene("Interface");
				Debug.LogError("Error playing video:" + error);
			}
			if(type == MediaPlayerEvent.EventType.ReadyToPlay || type == MediaPlayerEvent.EventType.FirstFrameReady){
				// Caching the player here is what makes checkVideo true; the seek bar range is in
				// milliseconds, matching GetCurrentTimeMs in Update.
				mediaPlayer = video.Player as BaseMediaPlayer;
				seekBar.minValue = 0F;
				seekBar.maxValue = mediaPlayer.GetDurationMs();
				mediaPlayer.SetVolume(settings.MovieVolume);
				display.color = Color.white;
				this.Play();

			}
			if(type == MediaPlayerEvent.EventType.FinishedPlaying){
				this.videoDone();
			}
		}

		void OnDestroy()
		{
			// Cancels pending invokes and coroutines, closes the video and unsubscribes from
			// navigation; any exception is caught and ignored.
			try{
				this.CancelInvoke();
				this.StopAllCoroutines();
				this.UnloadCurrentVideo();
				NavigationEventSystem.getInstance().NavigationCompleteEvent -= doNavComplete;
			}catch{
			}
		}

		/// <summary>
		/// Nulls mediaPlayer so checkVideo reports no video, blacks out the display and collapses
		/// the seek bar to zero.
		/// </summary>
		void UnloadCurrentVideo()
		{
			if(mediaPlayer != null){
				mediaPlayer.CloseVideo();
				mediaPlayer = null;
			}
			display.color = Color.black;
			seekBar.minValue = 0F;
			seekBar.maxValue = 0F;
			seekBar.value = 0F;
		}

		bool checkVideo()
		{
			return (mediaPlayer != null);
		}

		public void LoadVideo(string path)
		{
			canClick = true;
			UnloadCurrentVideo();

			// On desktop the file is looked for in a Video folder beside the project; if it is
			// missing, a Resources TextAsset named after the file without its extension supplies
			// the bytes, so cap1part2.mp4 loads cap1part2.
			if(!Application.isMobilePlatform){
				FileInfo info = new FileInfo(@".\Video\" + path);
				
				
				
				if(!File.Exists(@".\Video\" + path)){
					string fileNameWithoutExt = Path.GetFileNameWithoutExtension(info.Name);
					TextAsset source = Resources.Load(fileNameWithoutExt) as TextAsset;
					byte[] buffer; 
					// The reader copies the whole asset into a new byte array for
					// OpenVideoFromBuffer.
					using(Stream stream = new MemoryStream(source.bytes)) 
					using(BinaryReader reader = new BinaryReader(stream)) 
					{ 
						buffer = reader.ReadBytes((int)stream.Length); 
					}
					video.OpenVideoFromBuffer(buffer, false);
				}else{
					video.OpenVideoFromFile(MediaPlayer.FileLocation.RelativeToProjectFolder, @".\Video\" + path, false);
				}
			}else{

				
				// On mobile, STREAMING_ASSETS movies open from streaming assets; other movies open
				// from the persistent data folder when offline storage is on, or else from the
				// product's streaming URL.
				if(config.type == MovieConfig.MovieType.STREAMING_ASSETS){
					video.OpenVideoFromFile(MediaPlayer.FileLocation.RelativeToStreamingAssetsFolder, path, true);
				}else{
					if(settings.OfflineVideoStorage){
						video.OpenVideoFromFile(MediaPlayer.FileLocation.AbsolutePathOrURL, Application.persistentDataPath + "/" + path, true);
					}else{
						video.OpenVideoFromFile(MediaPlayer.FileLocation.AbsolutePathOrURL, ProductConfig.getInstance().STREAMING_URL_BASE + "/" + path, true);
					}
				}
			}

			
			return;
		}


		void doSkip(GameObject target, MouseEventType type )
		{
			// Chapter videos advance the chapter's action list; non-chapter videos go straight to
			// their target scene.
			if(type == MouseEventType.MOUSE_UP && canClick && !Navigation.Navigator.getInstance().isLoading){
				if(this.config.isNonChapterVideo){
					Navigation.Navigator.getInstance().LoadLevel(config.targetScene);
				}else{
					canClick = false;
					InterfacePlayList.ActionList.currentChapter.ProccessAction(true);
				}
			}
		}
		
		void goBack(GameObject target, MouseEventType type)
		{
			// Needs no pending scene load; chapter videos raise a navigation start toward CAPITOL
			// with an empty target, and other videos return to prevScene.
			if(type == MouseEventType.MOUSE_UP && canClick &&  Navigation.Navigator.getInstance().sceneToLoad == string.Empty){
				canClick=false;

				if(!this.config.isNonChapterVideo){
					Events.NavigationEventSystem.getInstance().dispatchNavivigationStartEvent(new Events.NavigationEventParams(Events.NavigationEventParams.EventType.START, Events.NavigationEventParams.NavigationTargetType.CAPITOL, string.Empty));
				}else{
					loadScene(this.config.prevScene);
				}
			}
		}

		void doNavComplete(Events.NavigationEventParams evParam)
		{
			sceneLoadFinished = true;
		}

		public void SetControlUIVisibility(bool state)
		{
			this.buttonFrame.gameObject.SetActive(state);
			
			// The play and pause buttons are synced to the player's state only when a video is
			// loaded.
			if(state && checkVideo()){
				if(this.mediaPlayer.IsPlaying()){
					this.playButton.gameObject.SetActive(false);
					this.pauseButton.gameObject.SetActive(true);
				}else{
					this.playButton.gameObject.SetActive(true);
					this.pauseButton.gameObject.SetActive(false);
				}
			}
			
		}

		public void GetConfig()
		{
			// Consume returns null when no config is pending, which sends the player back to the
			// Interface scene.
			this.config = MovieConfig.Consume();
			canClick = true;
			if(config == null){
				loadScene("Interface");
				Debug.LogError("No MovieConfig was found, it was either already consumed, or never created!");
				return;
			}
			this.LoadVideo(config.targetMovie);
			this.SetControlUIVisibility(config.showControlUI);
			// Without restart and continue, back is shown and skip follows skipable; with them,
			// back and skip are hidden and the two buttons get click handlers.
			if(!config.showRestartAndContinue){
				this.backButton.gameObject.SetActive(true);
				if(skipButton != null){
					if(config.skipable){
						this.skipButton.gameObject.SetActive(true);
					}else{
						this.skipButton.gameObject.SetActive(false);
					}
				}
				if(restartButton != null)this.restartButton.gameObject.SetActive(false);
				if(continueButton != null)this.continueButton.gameObject.SetActive(false);
			}else{
				this.backButton.gameObject.SetActive(false);
				if(skipButton != null)this.skipButton.gameObject.SetActive(false);
				if(continueButton != null){
					this.continueButton.onClick.AddListener(()=>{


						// Same guard as doRestart: one click only, and only while no scene is
						// queued.
						if(canClick && Navigation.Navigator.getInstance().sceneToLoad == string.Empty){
							canClick = false;
							InterfacePlayList.ActionList.currentChapter.ProccessAction(true);
						}

					});
				}
				if(restartButton != null){
					this.restartButton.onClick.AddListener(()=>{

						this.doRestart();
					});
				}
			}

			// A non-chapter video hides back when there is no previous scene or when going back
			// would reload the target scene.
			if(config.isNonChapterVideo && backButton != null){
				if(config.prevScene == string.Empty || config.targetScene == config.prevScene)this.backButton.gameObject.SetActive(false);
			}

		}

		private void doRestart()
		{

			if(canClick && Navigation.Navigator.getInstance().sceneToLoad == string.Empty){
				canClick = false;
				// Without prevScene, the chapter's index is stepped back by one before
				// ProccessAction(false); otherwise the navigator loads prevScene.
				if(string.IsNullOrEmpty(config.prevScene)){
					InterfacePlayList.ActionList.currentChapter.currentIndex--;
					InterfacePlayList.ActionList.currentChapter.ProccessAction(false);
				}else{
					Navigation.Navigator.getInstance().LoadLevel(config.prevScene);
				}
			}
		}

		private void loadScene(string levelName)
		{

			// A loading screen is used only when the config asks for one, in which case the
			// navigator's target type is set to CAPITOL before LoadLevel.
			if(config == null || !config.useLoadingScreen){
				UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(levelName);
			}else{
				Navigation.Navigator.getInstance().currentNavParam.targetType = Events.NavigationEventParams.NavigationTargetType.CAPITOL;
				Navigation.Navigator.getInstance().LoadLevel(levelName);
			}

		}

		void Update()
		{
			if(checkVideo()){
				// Escape or Return skips only a skipable video, after navigation has completed and
				// while clicks are allowed.
				if(config.skipable && sceneLoadFinished && (Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Return)) && canClick){
					canClick = false;
					this.videoDone();
				}
				// Outside seeking the bar follows playback; while seeking, playback is paused and
				// the player seeks to the bar's value every frame.
				if(!seeking)seekBar.value = mediaPlayer.GetCurrentTimeMs();
				else{
					if(mediaPlayer.IsPlaying()){
						this.Pause();
					}
					mediaPlayer.Seek(seekBar.value);
				}

				// Seeking starts when the left button goes down while the EventSystem has the seek
				// bar selected, and ends with Play on release.
				if(Input.GetMouseButtonDown(0) && UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject == this.seekBar.gameObject){
					Debug.Log("should start seeking!");
					seeking = true;
				}

				if(Input.GetMouseButtonUp(0) && seeking){
					Debug.Log("should stop seeking!");
					seeking = false;
					this.Play();
				}
			}
		}

		private void videoDone()
		{

			// For chapter videos the chapter advances only when there is no chapter, the current
			// action is not NONE_BLOCKING, or it is a NONE_BLOCKING_OUTRO; for any other
			// non-blocking action the end of the video does nothing.
			if(this.config.isNonChapterVideo){
				loadScene(config.targetScene);
			}else if(InterfacePlayList.ActionList.currentChapter == null || InterfacePlayList.ActionList.currentChapter.CurrentAction.type != InterfacePlayList.ActionType.NONE_BLOCKING || InterfacePlayList.ActionList.currentChapter.CurrentAction.subType == InterfacePlayList.ActionSubType.NONE_BLOCKING_OUTRO){
			
				if(InterfacePlayList.ActionList.currentChapter != null){
					
					InterfacePlayList.ActionList.currentChapter.ProccessAction(true);
				}else{
					loadScene(config.targetScene);
				}
			}
		}
	}
}
