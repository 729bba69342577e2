/*
 * Holds the appender, uploader and session-start options used by Init, built either from defaults
 * or from a key/value dictionary.
 */
using System.Collections.Generic;
using Brirobex.Inuit.Suite.Portable.Appenders;

namespace Brirobex.Inuit.Suite.Portable
{
    internal class LoggerSettings
    {
        public StreamAppenderSettings AppenderSettings { get; private set; }
        public UploaderSettings UploaderSettings { get; private set; }

        public bool LogSessionStart { get; private set; }

        private LoggerSettings() { }

        /// <summary>
        /// Returns a new instance on every read, so Parse can modify it without affecting other
        /// callers' defaults.
        /// </summary>
        public static LoggerSettings Default
        {
            get
            {
                return new LoggerSettings()
                {
                    LogSessionStart = true,
                    AppenderSettings = StreamAppenderSettings.Default,
                    UploaderSettings = UploaderSettings.Default
                };
            }
        }

        public static LoggerSettings Parse(Dictionary<string, object> settings)
        {
            var defaults = Default;
            // Null or empty input yields pure defaults. Otherwise each part reads its own keys
            // from the same dictionary, and a missing session.start.enabled key counts as true.
            if (settings == null || settings.Count <= 0)
            {
                return defaults;
            }
            defaults.LogSessionStart = settings.GetProp("session.start.enabled", true);

            defaults.AppenderSettings = StreamAppenderSettings.Parse(settings);
            defaults.UploaderSettings = UploaderSettings.Parse(settings);
            return defaults;
        }
    }
}
