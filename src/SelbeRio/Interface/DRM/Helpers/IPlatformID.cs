/*
 * Interface for a platform ID source: an auth type and an ID string.
 */
namespace SelbeRio.Interface.DRM.Helpers {
    public interface IPlatformID {
        CodeAuthType getAuthType();
        string getID();
    }
}
