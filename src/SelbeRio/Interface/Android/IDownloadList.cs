/*
 * Abstract contract for a download list parsed from JSON into file names and sizes.
 */
namespace SelbeRio.Interface.Android {
    public abstract class IDownloadList {
        public abstract int[] getFileSizez();

        public abstract string[] getFileNames();

        public abstract void parse(string json);
    }
}
