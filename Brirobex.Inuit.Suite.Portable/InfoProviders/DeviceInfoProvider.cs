/*
 * Builds the device model, manufacturer, operating system and firmware strings once from
 * EasClientDeviceInformation and shares that single instance; DeviceModel is taken from SystemSku.
 */
using System;

using Windows.Security.ExchangeActiveSyncProvisioning;

namespace Brirobex.Inuit.Suite.Portable.InfoProviders
{
    internal class DeviceInfoProvider
    {
        public string DeviceModel { get; private set; }
        public string DeviceManufacturer { get; private set; }
        public string OperatingSystem { get; private set; }
        public string FirmwareVersion { get; private set; }

        private static readonly object InitLock = new object();

        /// <summary>
        /// Replaceable source of device information; it is read only on the first DeviceInfo call,
        /// so changing it afterwards has no effect.
        /// </summary>
        internal static Func<EasClientDeviceInformation> DeviceInfoFunc = () => new EasClientDeviceInformation();

        private static DeviceInfoProvider _provider;

        public static DeviceInfoProvider DeviceInfo()
        {
            // The lock ensures that concurrent first calls build only one instance and all receive
            // it.
            lock (InitLock)
            {
                if (_provider != null)
                {
                    return _provider;
                }

                var deviceInfo = DeviceInfoFunc();

                var info = new DeviceInfoProvider
                {
                    DeviceModel = deviceInfo.SystemSku,
                    DeviceManufacturer = deviceInfo.SystemManufacturer,
                    OperatingSystem = deviceInfo.OperatingSystem,
                    FirmwareVersion = deviceInfo.SystemFirmwareVersion
                };
                _provider = info;

                return info;
            }
        }
    }
}
