/*
 * Walks a chapter's list of playlist actions with a cursor, currentIndex, and starts each one. The
 * static currentChapter builds one ActionList per ProductConfig chapter on first use and returns
 * the one at currentChapterIndex. ProccessAction runs the action at the cursor: movies are
 * configured and announced, games load their scene, and other actions are stepped over; past the
 * end, a CAPITOL navigation start is dispatched.
 */
using SelbeRio.Interface.CapitolInterface;
using SelbeRio.Interface.Events;
using SelbeRio.Interface.Navigation;
using System.Collections.Generic;

namespace SelbeRio.Interface.InterfacePlayList {
    public class ActionList {

        public static int currentChapterIndex = 0;
        private static ActionList[] chapters;

        public static ActionList currentChapter {
            get {
                if (chapters == null) {
                    List<CapitolList> lists = ProductConfig.getInstance().chapters;
                    chapters = new ActionList[lists.Count];
                    for (int i = 0; i < lists.Count; i++)
                        chapters[i] = new ActionList(lists[i].Clone());
                }
                return chapters[currentChapterIndex];
            }
        }

        private CapitolList list;
        public int currentIndex = 0;

        public ActionList(CapitolList list) {
            this.list = list;
        }

        public InterfaceAction CurrentAction {
            get { return getActionAt(currentIndex); }
        }

        public void Reset() {
            currentIndex = 0;
        }

        public InterfaceAction getActionAt(int index) {
            if (index < 0 || index >= list.elements.Length)
                return null;
            return list.elements[index];
        }

        public void setCurrentActionFromElement(IElement element) {
            for (int i = 0; i < list.elements.Length; i++) {
                // The first action whose parsed target names the same element wins; with no match
                // the cursor stays.
                if (element.isSameElementMetadata(list.elements[i].parseName())) {
                    currentIndex = i;
                    return;
                }
            }
        }

        public void ProccessAction(bool next) {
            if (next)
                currentIndex++;
            InterfaceAction action = CurrentAction;
            if (action == null) {
                // Example: with two actions and currentIndex 1, ProccessAction(true) moves to 2,
                // finds no action and navigates to CAPITOL.
                navigate(NavigationEventParams.NavigationTargetType.CAPITOL);
                return;
            }
            switch (action.type) {
                case ActionType.MOVIE:
                    // The movie file is target plus .mp4, and GAME_INTRO movies pass true in the
                    // one flag that varies.
                    MovieConfig.Create(action.target + ".mp4", Navigator.CAPITOL_SCENE, string.Empty, true, true, true, action.subType == ActionSubType.GAME_INTRO, false, MovieConfig.MovieType.NORMAL);
                    navigate(NavigationEventParams.NavigationTargetType.MOVIE);
                    break;
                case ActionType.GAME:
                    if (action.subType == ActionSubType.GAME_DIFICULTY)
                        Navigator.getInstance().LoadLevel(Navigator.DIFICULTY_SCENE);
                    else
                        Navigator.getInstance().LoadLevel(action.target);
                    break;
                default:
                    // NONE and NONE_BLOCKING actions are skipped by moving the cursor past them
                    // before the CAPITOL navigation.
                    currentIndex++;
                    navigate(NavigationEventParams.NavigationTargetType.CAPITOL);
                    break;
            }
        }

        private void navigate(NavigationEventParams.NavigationTargetType targetType) {
            NavigationEventSystem.getInstance().dispatchNavivigationStartEvent(new NavigationEventParams(NavigationEventParams.EventType.START, targetType, string.Empty));
        }
    }
}
