/*
 * Parses the ProductConfig JSON text asset from Resources into a singleton on the first
 * getInstance call and caches it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace SelbeRio {
    [Serializable]
    public class ProductConfig {
        private static ProductConfig instance;

        public string PACKAGE_NAME;
        public string SAVEFILE_FOLDER_NAME;
        public string SETTINGS_FILE_NAME;
        public string STREAMING_URL_BASE;
        public List<CapitolList> chapters;

        public static ProductConfig getInstance() {
            if (instance == null)
                instance = JsonUtility.FromJson<ProductConfig>(((TextAsset)Resources.Load("ProductConfig")).text);
            return instance;
        }
    }
}
