/*
 * Holds the crash reporter's configuration, built from defaults or from a key/value dictionary.
 */
using System.Collections.Generic;

namespace Brirobex.Inuit.Suite.Portable.Tumivut
{
    internal class CrashManagerSettings
    {
        /// <summary>
        /// The private constructor forces creation through Default or Parse, so the properties
        /// start from a known baseline.
        /// </summary>
        private CrashManagerSettings()
        {
        }

        public string AppId { get; private set; }
        public bool NavigationLoggingEnabled { get; private set; }
        public bool MemoryWarningEnabled { get; private set; }
        public LoggerSettings LoggerSettings { get; private set; }

        /// <summary>
        /// Memory warnings default to on and navigation logging to off.
        /// </summary>
        public static CrashManagerSettings Default(string appId)
        {
            return new CrashManagerSettings
            {
                AppId = appId,
                LoggerSettings = LoggerSettings.Default,
                MemoryWarningEnabled = true,
                NavigationLoggingEnabled = false
            };
        }

        public static CrashManagerSettings Parse(string appId, Dictionary<string, object> settings)
        {
            CrashManagerSettings crashManagerSettings = Default(appId);

            // A null or empty dictionary yields exactly the defaults, including
            // LoggerSettings.Default.
            if (settings == null || settings.Count <= 0)
            {
                return crashManagerSettings;
            }

            // A missing key keeps the same value Default uses, so only keys that are present
            // change the result.
            crashManagerSettings.MemoryWarningEnabled = settings.GetProp("memory.warning.enabled", true);
            crashManagerSettings.NavigationLoggingEnabled = settings.GetProp("navigation.logging.enabled", false);
            // Logger options are read from the same dictionary as the crash options.
            crashManagerSettings.LoggerSettings = LoggerSettings.Parse(settings);

            return crashManagerSettings;
        }
    }
}
