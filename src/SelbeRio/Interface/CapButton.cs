/*
 * Chapter and intro buttons for the main menu. Start wires clicks through a MouseEventSystem when
 * the object has a SpriteRenderer, or through a UI Button otherwise. Unlocked buttons open their
 * target, and locked ones forward clicks to MainInterface's buy box. Opening a chapter sets the
 * shared ActionList chapter index and resets that chapter before dispatching navigation, while the
 * intro configures a movie first.
 */
using SelbeRio.Interface.CapitolInterface;
using UnityEngine;
using UnityEngine.UI;
using SelbeRio.Interface.Navigation;
using SelbeRio.Interface.InterfacePlayList;
using SelbeRio.Interface.Events;
using SelbeRio.Interface.Data;

namespace SelbeRio.Interface {
    public class CapButton : InterfaceButton {

        private SelbeRio.Events.MouseEventSystem mouseEventSystem;
        private SpriteRenderer buttonRenderer;
        public bool isIntroOffline;

        void Start() {
            buttonRenderer = this.GetComponent<SpriteRenderer>();
            if (buttonRenderer != null) {
                // A button is unlocked when MainInterface.ownsGame is set or the object is named
                // "cap1" or "intro"; the same test is repeated for the Button path below.
                if (MainInterface.ownsGame || this.gameObject.name == "cap1" || this.gameObject.name == "intro") {
                    mouseEventSystem = gameObject.GetOrAddComponent<SelbeRio.Events.MouseEventSystem>();
                    SelbeRio.Events.MouseEventProccessor.Instance.captureMouseMouveEvents = true;
                    mouseEventSystem.MouseEvent += HandleMouseEvent;
                } else {
                    // Locked sprite buttons also get a grayscale effect; the UI Button path adds
                    // none.
                    gameObject.GetOrAddComponent<_2dxFX_GrayScale>();
                    mouseEventSystem = gameObject.GetOrAddComponent<SelbeRio.Events.MouseEventSystem>();
                    SelbeRio.Events.MouseEventProccessor.Instance.captureMouseMouveEvents = true;
                    mouseEventSystem.MouseEvent += showBuyBox;
                }
            } else {
                if (MainInterface.ownsGame || this.gameObject.name == "cap1" || this.gameObject.name == "intro") {
                    GetComponent<Button>().onClick.AddListener(openCap);
                } else {
                    GetComponent<Button>().onClick.AddListener(() => {
                        // The Button path has no target object, so null is passed on to
                        // MainInterface.showBuyBox.
                        showBuyBox(null, SelbeRio.Events.MouseEventType.CLICK);
                    });
                }
            }
        }

        private void showBuyBox(GameObject target, SelbeRio.Events.MouseEventType type) {
            if (type == SelbeRio.Events.MouseEventType.CLICK) {
                MainInterface mtInterface = GameObject.FindObjectOfType<MainInterface>();
                mtInterface.showBuyBox(target, type);
            }
        }


        private void HandleMouseEvent( GameObject target, SelbeRio.Events.MouseEventType type) {
            if (type == SelbeRio.Events.MouseEventType.CLICK) {
                openCap();
            }
        }

        private void openCap() {
            if (name != "intro") {
                // The name must be "cap" followed by a number; "cap3" gives chapter index 2, and
                // any other form makes int.Parse throw.
                ActionList.currentChapterIndex = int.Parse(this.gameObject.name.Replace("cap", string.Empty)) - 1;
                ActionList.currentChapter.Reset();
                NavigationEventSystem.getInstance().dispatchNavivigationStartEvent(new NavigationEventParams(NavigationEventParams.EventType.START,NavigationEventParams.NavigationTargetType.CAPITOL, string.Empty));
            } else {
                MovieConfig.MovieType mType = MovieConfig.MovieType.NORMAL;

                // Streaming-assets playback is used only on a mobile platform with isIntroOffline
                // set; every other case uses NORMAL.
                if (Application.isMobilePlatform && isIntroOffline)
                    mType = MovieConfig.MovieType.STREAMING_ASSETS;

                MovieConfig.Create("intro.mp4", "Interface", "Interface", true, true, false, false, true,mType);
                NavigationEventSystem.getInstance().dispatchNavivigationStartEvent(new NavigationEventParams(NavigationEventParams.EventType.START,NavigationEventParams.NavigationTargetType.MOVIE, string.Empty));
            }
        }
    }
}
