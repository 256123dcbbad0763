/*
 * Carries parameters for a navigation event; nested enums name the event phase, START or COMPLETE,
 * and the target kind, CAPITOL or MOVIE.
 */
namespace SelbeRio.Interface.Events {
    public class NavigationEventParams {

        public enum EventType {
            START,
            COMPLETE
        }

        public enum NavigationTargetType {
            CAPITOL,
            MOVIE
        }

        public NavigationTargetType targetType;

        public NavigationEventParams(EventType type, NavigationTargetType targetType, string target) {
            this.targetType = targetType;
        }
    }
}
