/*
 * Passes movie playback settings to the next scene through one static slot. Create overwrites the
 * slot, and Consume returns its contents once and then clears it.
 */
namespace SelbeRio.Interface {
    public class MovieConfig {

        public enum MovieType {
            NORMAL,
            STREAMING_ASSETS
        }

        /// <summary>
        /// Only one config can wait at a time, so a second Create before Consume discards the
        /// first.
        /// </summary>
        private static MovieConfig pending;

        public string targetMovie;
        public string targetScene;
        public string prevScene;
        public bool useLoadingScreen;
        public bool showControlUI;
        public bool skipable;
        public bool showRestartAndContinue;
        public bool isNonChapterVideo;
        public MovieType type;

        public static void Create(string targetMovie, string targetScene, string prevScene, bool useLoadingScreen, bool showControlUI, bool skipable, bool showRestartAndContinue, bool isNonChapterVideo, MovieType type) {
            pending = new MovieConfig();
            pending.targetMovie = targetMovie;
            pending.targetScene = targetScene;
            pending.prevScene = prevScene;
            pending.useLoadingScreen = useLoadingScreen;
            pending.showControlUI = showControlUI;
            pending.skipable = skipable;
            pending.showRestartAndContinue = showRestartAndContinue;
            pending.isNonChapterVideo = isNonChapterVideo;
            pending.type = type;
        }

        /// <summary>
        /// Returns null if nothing was created since the last Consume, so callers must check the
        /// result.
        /// </summary>
        public static MovieConfig Consume() {
            MovieConfig config = pending;
            pending = null;
            return config;
        }
    }
}
