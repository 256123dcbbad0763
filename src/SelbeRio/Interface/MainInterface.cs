/*
 * Sets up the main interface when the scene wakes. Awake points SettingsFactory at the save-data
 * singleton and copies the saved volumes and quality level into the sound layers and the engine.
 * It then creates the Navigator, starts a two-step DRM check and wires the settings and buy-box
 * buttons. The DRM check runs in order: QuerySupport reports through supportStatusUpdated, which
 * only then asks for the purchase status. Ownership lives in the static ownsGame flag and in the
 * setting OwnsFullVersion. A key activation sets both, but a DRM purchase sets only the setting.
 */
using SelbeRio.Data;
using SelbeRio.Events;
using SelbeRio.Interface.Data;
using SelbeRio.Interface.DRM;
using SelbeRio.Interface.Navigation;
using SelbeRio.Interface.UI;
using SelbeRio.Interface.Video;
using SelbeRio.Sound;
using UnityEngine;
using UnityEngine.UI;

namespace SelbeRio.Interface {
    public class MainInterface : MonoBehaviour {

        public static bool ownsGame = false;

        public SettingsCanvas settingsCanvas;
        public Button settingsButton;
        public GameObject buyBox;
        public Button buyBoxCloseButton;
        public Text buyBoxMessage;
        public InputField keyField;
        public Button activateButton;

        private DRMBackEnd drm;
        private Activator activator;

        void Awake() {
            FullscreenPlayer.isDebug = false;
            // This must run before SettingsFactory.Settings is read on the next line, because the
            // property is null until a reference is set.
            SettingsFactory.setSettingsReference(SaveDataManager.getInstance());
            ISettings settings = SettingsFactory.Settings;
            SoundManager.getInstance().getLayerByName(SoundLayer.BACKGROUND).Volume = settings.backgroundVolume;
            SoundManager.getInstance().getLayerByName(SoundLayer.SFX).Volume = settings.sfxVolume;
            SoundManager.getInstance().getLayerByName(SoundLayer.VOICE).Volume = settings.voiceVolume;
            QualitySettings.SetQualityLevel(settings.QualityLevel);
            // The result is discarded; the call only creates the persistent Navigator and
            // subscribes it to navigation start events.
            Navigator.getInstance();

            drm = new AndroidDRM();
            drm.SuportStatusUpdated += supportStatusUpdated;
            drm.PurchaseStatusUpdated += purchaseStatusUpdated;
            drm.Initialize();
            drm.QuerySupport();
            // A purchase reported after this line updates only the setting, not ownsGame.
            ownsGame = settings.OwnsFullVersion;

            settingsButton.onClick.AddListener(settingsCanvas.Activate);
            settingsCanvas.Closed += settingsClosed;
            buyBoxCloseButton.onClick.AddListener(closeBuyBox);

            activator = new Activator(this);
            activator.ActivationStatusChanged += activationStatusChanged;
            activateButton.onClick.AddListener(() => activator.Activate(keyField.text));
        }

        private void activationStatusChanged(Activator.Status status, Activator sender, Activator.ActivationRequest request) {
            if (status == Activator.Status.ACTIVATED) {
                SettingsFactory.Settings.UsedKeyToActivate = true;
                SettingsFactory.Settings.OwnsFullVersion = true;
                ownsGame = true;
                closeBuyBox();
            } else {
                // Every status other than ACTIVATED is shown as the enum's name, and the buy box
                // stays open.
                buyBoxMessage.text = status.ToString();
            }
        }

        private void supportStatusUpdated(bool supported) {
            if (supported)
                drm.QueryPurchaseStatus();
        }

        private void purchaseStatusUpdated(bool purchased) {
            if (purchased)
                SettingsFactory.Settings.OwnsFullVersion = true;
        }

        private void settingsClosed() {
            MouseEventProccessor.Instance.captureEvents = true;
        }

        /// <summary>
        /// The parameters fit a mouse-event handler signature and are ignored.
        /// </summary>
        public void showBuyBox(GameObject target, MouseEventType type) {
            buyBox.SetActive(true);
        }

        private void closeBuyBox() {
            buyBox.SetActive(false);
        }
    }
}
