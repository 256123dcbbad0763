/*
 * Lazily creates one persistent NavigationEventSystem object and relays navigation start and
 * complete events to subscribers.
 */
using SelbeRio.Interface.Navigation;
using UnityEngine;
using UnityEngine.Events;

namespace SelbeRio.Interface.Events {
    public class NavigationEventSystem : MonoBehaviour {

        private static NavigationEventSystem instance;

        public event UnityAction<NavigationEventParams> NavigationStartEvent;
        public event UnityAction<NavigationEventParams> NavigationCompleteEvent;

        public static NavigationEventSystem getInstance() {
            if (instance == null) {
                GameObject systemObject = new GameObject("NavigationEventSystem");
                DontDestroyOnLoad(systemObject);
                instance = systemObject.AddComponent<NavigationEventSystem>();
                // Creating the system also calls Navigator.getInstance, so the first call here
                // reaches the navigator too.
                Navigator.getInstance();
            }
            return instance;
        }

        public void dispatchNavivigationStartEvent(NavigationEventParams evParam) {
            // Raising with no subscribers does nothing.
            if (NavigationStartEvent != null)
                NavigationStartEvent(evParam);
        }

        public void dispatchNavigationCompleteEvent(NavigationEventParams evParam) {
            if (NavigationCompleteEvent != null)
                NavigationCompleteEvent(evParam);
        }
    }
}
