/*
 * Chapter screen that shows the lesson and game elements of the current chapter and lets the
 * player pick one and play it. Start activates the container for ActionList.currentChapterIndex,
 * sorts its elements into lesson and game lists, hooks their clicks, and preselects an element
 * from the chapter's progress. Every assignment to ActiveELement moves the indicator through
 * JumpTo, and Play hands the selected element to the chapter to run.
 */
using SelbeRio.Common;
using SelbeRio.Events;
using SelbeRio.Interface.Navigation;
using SelbeRio.Sound;
using System.Collections.Generic;
using UnityEngine;

namespace SelbeRio.Interface.CapitolInterface {

    public class CapitolInterface : MonoBehaviour {

        public GameObject backButton;
        public Indicator indicator;
        public GameObject playButton;

        private List<Element> lessonElements = new List<Element>();
        private List<Element> gameElements = new List<Element>();

        public GameObject[] capitols;

        private Element _activeElement;
        public AudioClip[] capitolInterfaceSounds;
        public Element ActiveELement {
            get { return _activeElement; }
            // Assigned values must be non-null because JumpTo reads the element's transform.
            set { _activeElement = value; JumpTo();  }
        }

        void Start() {
            // currentChapterIndex must be a valid index into capitols; CapButton sets it from the
            // button name.
            GameObject capContainer = capitols[InterfacePlayList.ActionList.currentChapterIndex];
            capContainer.SetActive(true);
            // Only direct children are scanned. Children without an Element component are ignored,
            // and any type other than GAME counts as a lesson.
            foreach (Transform tr in capContainer.transform) {
                Element element = tr.gameObject.GetComponent<Element>();
                if (element != null) {
                    if(element.type == CapElementType.GAME)
                        gameElements.Add(element);
                    else
                        lessonElements.Add(element);

                    element.gameObject.GetOrAddComponent<MouseEventSystem>().MouseEvent += doElementClick;
                }
            }
            SoundManager.getInstance().addSounds(capitolInterfaceSounds, SoundManager.getInstance().getLayerByName(SoundLayer.VOICE));
            SelectActive();

            this.backButton.GetOrAddComponent<MouseEventSystem>().MouseEvent += handleGoBack;
            this.playButton.GetOrAddComponent<MouseEventSystem>().MouseEvent += handlePlay;
        }

        private void SelectActive() {
            InterfacePlayList.InterfaceAction acitonSelected = InterfacePlayList.ActionList.currentChapter.CurrentAction;
            if (acitonSelected == null)
                acitonSelected = InterfacePlayList.ActionList.currentChapter.getActionAt(InterfacePlayList.ActionList.currentChapter.currentIndex - 1); //because we lready played it


            // With no action at all, the first lesson is chosen, so the chapter needs at least one
            // lesson element.
            if (acitonSelected == null) {
                ActiveELement = lessonElements[0];
                return;
            }

                

            // Lessons are searched before games. If nothing matches, ActiveELement is left unset
            // and the indicator is not moved.
            foreach(Element element in lessonElements) {
                if(element.isSameElementMetadata(acitonSelected.parseName())) {
                    ActiveELement = element;
                    return;
                }
            }

            foreach (Element element in gameElements) {
                if (element.isSameElementMetadata(acitonSelected.parseName())) {
                    ActiveELement = element;
                    return;
                }
            }

        }

        private void handleGoBack(GameObject target, MouseEventType type) {
            if (type == MouseEventType.CLICK) {
                Navigator.getInstance().LoadLevel("Interface");
            }
        }

        protected virtual void handlePlay(GameObject target, MouseEventType type) {
            if(type == MouseEventType.CLICK) {
                // The selected element becomes the chapter's current action before
                // ProccessAction(false) runs it.
                InterfacePlayList.ActionList.currentChapter.setCurrentActionFromElement(ActiveELement);
                InterfacePlayList.ActionList.currentChapter.ProccessAction(false);
            }
        }

        private void doElementClick(GameObject targetObject,MouseEventType type) {
            if(type == MouseEventType.CLICK) {
                Element source = targetObject.GetComponent<Element>();
                ActiveELement = source;

            }
            // handlePlay ignores targetObject and plays whatever ActiveELement currently holds.
            if (type == MouseEventType.DOUBLE_CLICK) {
                handlePlay(targetObject, MouseEventType.CLICK);
            }
        }

        private void JumpTo() {
            indicator.gameObject.transform.position = ActiveELement.gameObject.transform.position;
            indicator.UpdateIndicator(ActiveELement);
        }

        void Update() {
        }
    }
}
