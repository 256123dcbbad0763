/*
 * Serializable playlist entry: an action type, a subtype and a target name.
 */
using SelbeRio.Interface.CapitolInterface;
using System;

namespace SelbeRio.Interface.InterfacePlayList {
    [Serializable]
    public class InterfaceAction {
        public ActionType type;
        public string target;
        public ActionSubType subType;

        public InterfaceAction(ActionType type, string target, ActionSubType subType) {
            this.type = type;
            this.target = target;
            this.subType = subType;
        }

        /// <summary>
        /// Turns the target into element metadata: "cap1part2" gives LESSON 2, "cap1game3" gives
        /// GAME 3, and a target without "cap" takes the text after its first 'i'. A null or empty
        /// target gives null; text that is not a number makes int.Parse throw.
        /// </summary>
        public IElement parseName() {
            if (string.IsNullOrEmpty(target))
                return null;
            if (target.StartsWith("cap")) {
                int part = target.IndexOf("part");
                if (part >= 0)
                    return new ElementMetadata(CapElementType.LESSON, int.Parse(target.Substring(part + 4)));
                return new ElementMetadata(CapElementType.GAME, int.Parse(target.Substring(target.IndexOf("game") + 4)));
            }
            return new ElementMetadata(CapElementType.GAME, int.Parse(target.Substring(target.IndexOf('i') + 1)));
        }
    }
}
