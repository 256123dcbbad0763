/*
 * Identifies itself to the DRM helpers as the A_ID authentication type through IPlatformID.
 */
using SelbeRio.Interface.DRM.Helpers;
using UnityEngine;
namespace SelbeRio.Interface.DRM.Android {
    public class AndroidID  : IPlatformID{
        public CodeAuthType getAuthType() {
            return CodeAuthType.A_ID;
        }

        public string getID() {
            string identificator = string.Empty;
            return identificator;
        }
    }
}
