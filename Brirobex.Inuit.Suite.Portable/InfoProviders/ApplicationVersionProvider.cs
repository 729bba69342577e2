/*
 * Reads the package version once and caches it as a dotted string for later calls.
 */
using Windows.ApplicationModel;

namespace Brirobex.Inuit.Suite.Portable.InfoProviders
{
    internal static class ApplicationVersionProvider
    {
        private static string _version;

        public static string Version
        {
            get
            {
                // The formatted string is never empty, so after the first successful read the
                // cached value is always returned.
                if (!string.IsNullOrEmpty(_version))
                {
                    return _version;
                }
                _version = GetVersionString();
                return _version;
            }
        }

        private static string GetVersionString()
        {
            var version = Package.Current.Id.Version;
            return GetVersionString(version.Major, version.Minor, version.Build, version.Revision);
        }

        internal static string GetVersionString(ushort major, ushort minor, ushort build, ushort revision)
        {
            return string.Format("{0}.{1}.{2}.{3}", major, minor, build, revision);
        }
    }
}
