/*
 * A persistent singleton that turns navigation start events into asynchronous scene loads.
 * getInstance creates a DontDestroyOnLoad object and subscribes it to NavigationEventSystem. A
 * start event stores its parameters, then loads the Capitol scene for CAPITOL targets and the
 * Movie scene for any other target. When loading ends, a complete event reports the stored target
 * type and the loaded scene name.
 */
using SelbeRio.Interface.Events;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace SelbeRio.Interface.Navigation {
    public class Navigator : MonoBehaviour {

        public const string CAPITOL_SCENE = "Capitol";
        public const string MOVIE_SCENE = "Movie";
        public const string DIFICULTY_SCENE = "Dificulty";
        public const string DEBUG_SCENE = "Debug";

        private static Navigator instance;

        public string sceneToLoad = string.Empty;
        public bool isLoading = false;
        public NavigationEventParams currentNavParam = new NavigationEventParams(NavigationEventParams.EventType.START, NavigationEventParams.NavigationTargetType.CAPITOL, string.Empty);

        public static Navigator getInstance() {
            if (instance == null) {
                GameObject navigatorObject = new GameObject("Navigator");
                DontDestroyOnLoad(navigatorObject);
                instance = navigatorObject.AddComponent<Navigator>();
                NavigationEventSystem.getInstance().NavigationStartEvent += instance.navigationStart;
            }
            return instance;
        }

        private void navigationStart(NavigationEventParams evParam) {
            currentNavParam = evParam;
            if (evParam.targetType == NavigationEventParams.NavigationTargetType.CAPITOL)
                LoadLevel(CAPITOL_SCENE);
            else
                LoadLevel(MOVIE_SCENE);
        }

        /// <summary>
        /// A request made during a load is dropped, not queued. navigationStart has already
        /// overwritten currentNavParam by then, so the complete event reports the newer target type
        /// with the older scene.
        /// </summary>
        public void LoadLevel(string scene) {
            if (isLoading)
                return;
            isLoading = true;
            sceneToLoad = scene;
            StartCoroutine(load(scene));
        }

        private IEnumerator load(string scene) {
            AsyncOperation operation = SceneManager.LoadSceneAsync(scene);
            // Polls once per frame until the asynchronous load is done.
            while (!operation.isDone)
                yield return null;
            isLoading = false;
            sceneToLoad = string.Empty;
            NavigationEventSystem.getInstance().dispatchNavigationCompleteEvent(new NavigationEventParams(NavigationEventParams.EventType.COMPLETE, currentNavParam.targetType, scene));
        }
    }
}
