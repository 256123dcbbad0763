/*
 * Lazily created single instance that picks one device ID from two sources. getHighestOrder keeps
 * the source with a non-empty ID and the greatest CodeAuthType; on a tie the earlier source stays
 * because the comparison is strict. With no usable source the type is NONE and the ID is empty;
 * each public call repeats the selection.
 */
using SelbeRio.Interface.DRM.Android;
using SelbeRio.Interface.DRM.Helpers;

namespace SelbeRio.Interface.DRM {
    public class IDProvider {
        private static IDProvider instance;

        private IPlatformID[] platformIDs = new IPlatformID[] { new AndroidID(), new GoogleID() };

        public static IDProvider getInstance() {
            if (instance == null)
                instance = new IDProvider();
            return instance;
        }

        private IPlatformID getHighestOrder() {
            IPlatformID highest = null;
            foreach (IPlatformID platformID in platformIDs) {
                if (!string.IsNullOrEmpty(platformID.getID()) && (highest == null || platformID.getAuthType() > highest.getAuthType()))
                    highest = platformID;
            }
            return highest;
        }

        public CodeAuthType getHighestOrderType() {
            IPlatformID highest = getHighestOrder();
            return highest == null ? CodeAuthType.NONE : highest.getAuthType();
        }

        public string getHighestOrderID() {
            IPlatformID highest = getHighestOrder();
            return highest == null ? string.Empty : highest.getID();
        }
    }
}
