/*
 * Pairs a CapElementType with an integer id and compares two elements by both.
 */
using SelbeRio.Interface.CapitolInterface;

namespace SelbeRio.Interface.InterfacePlayList {
    public class ElementMetadata : IElement {
        private CapElementType type;
        private int id;

        public ElementMetadata(CapElementType type, int id) {
            this.type = type;
            this.id = id;
        }

        public CapElementType getElementType() {
            return type;
        }

        public int getElementID() {
            return id;
        }

        public bool isSameElementMetadata(IElement b) {
            // A null other element never matches.
            if (b == null)
                return false;
            // Only type and id are compared, so elements from different sources with the same pair
            // match.
            return b.getElementID() == id && b.getElementType() == type;
        }
    }
}
