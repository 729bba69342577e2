/*
 * Reads the installed package's version and formats it as four dot-separated numbers, such as
 * 1.2.0.0.
 */
using Windows.ApplicationModel;

namespace VideoCleaner.Utils
{
    public static class VersionHelper
    {
        public static string Version()
        {
            var version = Package.Current.Id.Version;
            return string.Format("{0}.{1}.{2}.{3}", version.Major, version.Minor, version.Build, version.Revision);
        }
    }
}
