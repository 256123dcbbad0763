/*
 * Lets the player pick one of two difficulties, stores it in DificultyLevel and continues the
 * current chapter.
 */
using SelbeRio.Events;
using SelbeRio.Interface.Navigation;
using UnityEngine;

namespace SelbeRio.Interface {
    public class DificultySelector : MonoBehaviour {
        private bool clicked=false;

        public GameObject medieButton;
        public GameObject mareButton;


        public void Start() {
            medieButton.AddComponent<MouseEventSystem>().MouseEvent += dificultySelect;
            mareButton.AddComponent<MouseEventSystem>().MouseEvent += dificultySelect;
        }

        private void dificultySelect(GameObject target, MouseEventType type) {
            // Clicks are ignored while Navigator has a scene pending.
            if (type != MouseEventType.CLICK || Navigator.getInstance().sceneToLoad != string.Empty)
                return;

            // The latch is never reset, so only the first accepted click counts.
            if (clicked)
                return;
            clicked = true;
            // medieButton gives 0; any other target, which can only be mareButton here, gives 1.
            if (target == medieButton) {
                DificultyLevel.SelectedDifficulty = 0;
            } else {
                DificultyLevel.SelectedDifficulty = 1;
            }
            InterfacePlayList.ActionList.currentChapter.ProccessAction(true);
        }
    }
}
