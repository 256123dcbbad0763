/*
 * Kinds of playlist action; ActionList plays MOVIE and GAME and steps over the rest.
 */
namespace SelbeRio.Interface.InterfacePlayList {
    public enum ActionType {
        MOVIE,
        GAME,
        NONE,
        NONE_BLOCKING
    }
}
