/*
 * Holds one shared ISettings reference. Settings is null until setSettingsReference is called, and
 * each later call replaces the reference.
 */
using SelbeRio.Data;

namespace SelbeRio.Interface {
    public static class SettingsFactory {
        private static ISettings settings;

        public static ISettings Settings {
            get { return settings; }
        }

        public static void setSettingsReference(ISettings reference) {
            settings = reference;
        }
    }
}
