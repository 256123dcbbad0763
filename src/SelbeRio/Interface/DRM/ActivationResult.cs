/*
 * Serializable result with error and activated flags plus a metadata string.
 */
using System;

namespace SelbeRio.Interface.DRM {
    [Serializable]
    public class ActivationResult {
        public bool error;
        public bool activated;
        public string metadata;
    }
}
