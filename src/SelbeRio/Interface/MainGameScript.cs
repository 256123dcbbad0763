/*
 * die records the game's end status, then, unless a scene load is already pending, advances the
 * current chapter's playlist when its current action is a game for the active scene, and otherwise
 * loads the debug scene.
 */
using SelbeRio.Interface.DebugUtils;
using SelbeRio.Interface.InterfacePlayList;
using SelbeRio.Interface.Navigation;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace SelbeRio.Interface {
    public class MainGameScript : MonoBehaviour {

        public static class STATUS {
            /// <summary>
            /// Status codes passed to die.
            /// </summary>
            public const int BAD = 0;
            public const int GOOD = 1;
        }

        public void die(int status) {
            DebugBuildGameEndState.lastState = status;
            if (Navigator.getInstance().sceneToLoad != string.Empty)
                return;
            InterfaceAction action = ActionList.currentChapter.CurrentAction;
            if (action != null && action.type == ActionType.GAME && action.target == SceneManager.GetActiveScene().name)
                ActionList.currentChapter.ProccessAction(true);
            else
                Navigator.getInstance().LoadLevel(Navigator.DEBUG_SCENE);
        }
    }
}
