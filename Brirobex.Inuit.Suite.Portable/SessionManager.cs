/*
 * Process-wide session state: a session id generated on first use, a one-time session-start event,
 * and a serialized header built once and reused. The header holds the app version, device details,
 * device id and session id. The stream appender writes it at the start of every new log file, so
 * all files from one run carry the same session id.
 */
using System;
using Brirobex.Inuit.Suite.Portable.Contracts;
using Brirobex.Inuit.Suite.Portable.InfoProviders;

namespace Brirobex.Inuit.Suite.Portable
{
    internal static class SessionManager
    {
        private static readonly object OneTimeLock = new object();
        private static string _sessionId;
        private static byte[] _basicDeviceData;
        private static bool _sessionGenerated;

        public static string SessionId
        {
            get
            {
                if (!string.IsNullOrEmpty(_sessionId))
                {
                    return _sessionId;
                }

                // A new GUID in 32-digit hex form is kept for the rest of the process.
                return _sessionId = Guid.NewGuid().ToString("N");
            }
        }

        private static RequestData CreateBasicData()
        {
            return new RequestData
            {
                Application = new Application
                {
                    Version = ApplicationVersionProvider.Version
                },
                Device = new Device
                {
                    Model = DeviceInfoProvider.DeviceInfo().DeviceModel,
                    Os = DeviceInfoProvider.DeviceInfo().OperatingSystem,
                    Manufacturer = DeviceInfoProvider.DeviceInfo().DeviceManufacturer,
                    Firmware = DeviceInfoProvider.DeviceInfo().FirmwareVersion
                },
                DeviceId = UniqueDeviceIdProvider.DeviceId,
                SessionId = SessionId
            };
        }

        public static EventItem SessionStartEvent()
        {
            lock (OneTimeLock)
            {
                // Only the first call gets an event and every later call returns null, so a
                // session start is logged at most once.
                if (_sessionGenerated)
                {
                    return null;
                }
                var retVal = new EventItem
                {
                    Name = "SessionStart",
                    Time = ApplicationExtensions.GetCurrentTime(),
                    Type = EventType.SessionStart
                };
                _sessionGenerated = true;
                return retVal;
            }
        }

        public static byte[] BasicDeviceData
        {
            get
            {
                lock (OneTimeLock)
                {
                    // Serialized under the same lock on first access and then cached, so later
                    // changes to device info do not appear in it.
                    return _basicDeviceData ?? (_basicDeviceData = CreateBasicData().Serialize());
                }
            }
        }
    }
}
