/*
 * Settings panel for stepping through Unity quality levels, applying the chosen level, and setting
 * the music, effects and voice volumes in the shared ISettings object. On first use Activate runs
 * Init once to fetch the settings and wire the buttons. Each Activate then syncs the quality label
 * and sliders and shows the panel. Volume sliders write to the settings as soon as they move, but
 * a quality change takes effect only when Apply is pressed.
 */
using UnityEngine;
using SelbeRio.Events;
using SelbeRio.Data;
using UnityEngine.UI;


namespace SelbeRio.Interface.UI
{
	public class SettingsCanvas : InterfaceCanvasElement
	{
		public Text qualityText;
		public Button[] qualityButtons;
		public Button applyButton;
		public Button closeButton;

		public Slider musicVolumeSlider;
		public Slider sfxVolumeSlider;
		public Slider voiceVolumeSlider;


		private ISettings settings;

		private bool initDone = false;
		private int currentQualityIndex;

		/// <summary>
		/// Runs only from Activate behind initDone, so the button listeners are attached once; it
		/// also calls the base Awake.
		/// </summary>
		protected void Init()
		{
			settings = SettingsFactory.Settings;
			base.Awake();

			initDone = true;

			qualityButtons[0].onClick.AddListener(() => {
				this.changeQuality(-1);
			});
			qualityButtons[1].onClick.AddListener(() => {
				this.changeQuality(1);
			});

			applyButton.onClick.AddListener(this.applyVisuals);

			closeButton.onClick.AddListener(this.closeMe);
		}

		public override void closeMe ()
		{
			this.gameObject.SetActive(false);
			this.dispatchClosed();
		}

		private void applyVisuals()
		{
			// closeMe is invoked by name 0.1 seconds later, so the quality change below runs
			// first.
			this.Invoke("closeMe",0.1f);

			if(this.currentQualityIndex != this.settings.QualityLevel){
				this.settings.QualityLevel = this.currentQualityIndex;
				QualitySettings.SetQualityLevel(this.currentQualityIndex);
			}

		}

		private void changeQuality(int direction)
		{
			// Keeps the index within Unity's quality names; with six names at index 5, a step of
			// +1 gives 6 and is ignored.
			if(this.currentQualityIndex + direction < 0 || this.currentQualityIndex + direction >= QualitySettings.names.Length){
				return;
			}
			this.currentQualityIndex += direction;

			this.qualityText.text = QualitySettings.names[this.currentQualityIndex];
		}

		private void sfxVolumeChange(float newVolume){

			this.settings.sfxVolume = newVolume;
		}

		private void musicVolumeChange(float newVolume){
			
			this.settings.backgroundVolume = newVolume;
		}

		private void voiceVolumeChange(float newVolume){
			
			this.settings.voiceVolume = newVolume;
		}

		public override void Activate()
		{
			if(!initDone)
			{
				this.Init();
			}
		
			MouseEventProccessor.Instance.captureEvents = false;
			this.qualityText.text = settings.QualityLevelName;
			currentQualityIndex = QualitySettings.GetQualityLevel();
			// Assigning Slider.value raises onValueChanged, so listeners are removed first to keep
			// the sync from writing the same values back; this also stops repeated activations
			// from stacking handlers.
			sfxVolumeSlider.onValueChanged.RemoveAllListeners();
			musicVolumeSlider.onValueChanged.RemoveAllListeners();
			voiceVolumeSlider.onValueChanged.RemoveAllListeners();
			
			sfxVolumeSlider.value = settings.sfxVolume;
			musicVolumeSlider.value = settings.backgroundVolume;
			voiceVolumeSlider.value = settings.voiceVolume;

			sfxVolumeSlider.onValueChanged.AddListener(this.sfxVolumeChange);

			musicVolumeSlider.onValueChanged.AddListener(this.musicVolumeChange);

			voiceVolumeSlider.onValueChanged.AddListener(this.voiceVolumeChange);

			MouseEventProccessor.Instance.captureEvents = false;
			this.gameObject.SetActive(true);

		}
	}
}
