/*
 * Supplies an identifier for each installation. It is generated once as a random GUID, kept in
 * local app settings and cached in memory for later reads.
 */
using System;

using Windows.Storage;

namespace Brirobex.Inuit.Suite.Portable.InfoProviders
{
    internal static class UniqueDeviceIdProvider
    {
        private const string DeviceIdKey = "brirobex.inuit.suite.deviceid";
        private static readonly object InitLock = new object();
        private static string _deviceId;

        public static string DeviceId
        {
            get
            {
                // The lock makes concurrent first reads agree on one id, instead of each
                // generating and storing its own GUID.
                lock (InitLock)
                {
                    if (!string.IsNullOrEmpty(_deviceId))
                    {
                        return _deviceId;
                    }

                    var settings = ApplicationData.Current.LocalSettings;
                    var stored = settings.Values[DeviceIdKey] as string;
                    if (string.IsNullOrEmpty(stored))
                    {
                        // The "N" format gives 32 hex digits with no hyphens.
                        stored = Guid.NewGuid().ToString("N");
                        settings.Values[DeviceIdKey] = stored;
                    }

                    return _deviceId = stored;
                }
            }
        }
    }
}
