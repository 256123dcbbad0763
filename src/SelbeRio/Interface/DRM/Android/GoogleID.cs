/*
 * Identifies itself to the DRM helpers as the G_ID authentication type through IPlatformID.
 */
using SelbeRio.Interface.DRM.Helpers;
using UnityEngine;
namespace SelbeRio.Interface.DRM.Android {
    public class GoogleID : IPlatformID {

        public CodeAuthType getAuthType() {
            return CodeAuthType.G_ID;
        }

        public string getID() {
            string id = string.Empty;
            return id;
        }
    }
}
