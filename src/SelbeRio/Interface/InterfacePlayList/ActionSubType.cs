/*
 * Subtypes that refine an action; ActionList checks GAME_INTRO and GAME_DIFICULTY.
 */
namespace SelbeRio.Interface.InterfacePlayList {
    public enum ActionSubType {
        PART,
        GAME_INTRO,
        GAME_DIFICULTY,
        NONE,
        NONE_BLOCKING_OUTRO
    }
}
