/*
 * Debug-build helpers that share a static game result between scenes. DebugBuildStateIndicator
 * does the one-time settings and volume setup on its first Start, then tints its sprite from
 * DebugBuildGameEndState.lastState. DebugSceneButton labels itself with its object name and loads
 * the scene of that name.
 */
using SelbeRio.Data;
using SelbeRio.Interface.Data;
using SelbeRio.Sound;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using SelbeRio.Interface.Navigation;

namespace SelbeRio.Interface.DebugUtils {
    public class ActionListTester : MonoBehaviour {


    }

    public static class DebugBuildGameEndState {
        /// <summary>
        /// -1 leaves the indicator's colour unchanged, 1 tints it green and any other value tints
        /// it red.
        /// </summary>
        public static int lastState = -1;
    }

    public class DebugBuildStateIndicator : MonoBehaviour {

        public SpriteRenderer sRenderer;
        /// <summary>
        /// Static, so the setup runs once per run of the game even as scenes reload.
        /// </summary>
        private static bool firstConstruct = true;

        void Start() {
            if(firstConstruct) {
                firstConstruct = false;
                SettingsFactory.setSettingsReference(SaveDataManager.getInstance());
                SoundManager.getInstance().getLayerByName(SoundLayer.BACKGROUND).Volume = SaveDataManager.getInstance().backgroundVolume;
                SoundManager.getInstance().getLayerByName(SoundLayer.SFX).Volume = SaveDataManager.getInstance().sfxVolume;
                SoundManager.getInstance().getLayerByName(SoundLayer.VOICE).Volume = SaveDataManager.getInstance().voiceVolume;
            }

            

            if (DebugBuildGameEndState.lastState == -1)
                return;

            Color indicatorColor;

            if (DebugBuildGameEndState.lastState == 1)
                indicatorColor = new Color(0f, 1f, 0f);
            else
                indicatorColor = new Color(1f, 0f, 0f);

            sRenderer.color = indicatorColor;
        }
        void Update() {
            


        }

    }

    [ExecuteInEditMode]
    public class DebugSceneButton : MonoBehaviour {

        public void Awake() {
            this.transform.GetChild(0).GetComponent<Text>().text = this.gameObject.name;
            gameObject.GetComponent<Button>().onClick.AddListener(doClick);
        }

        void doClick() {
            // Clears the result before switching, so the next indicator does not show a stale
            // state.
            DebugBuildGameEndState.lastState = -1;
            SceneManager.LoadScene(this.gameObject.name);
        }
    }
}
