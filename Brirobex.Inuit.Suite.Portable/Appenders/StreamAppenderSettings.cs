/*
 * Holds the file size, time frame and buffer length for a stream appender, taken either from
 * Default or from a settings dictionary by Parse; the setters are internal, so only this assembly
 * changes them.
 */
using System;
using System.Collections.Generic;

namespace Brirobex.Inuit.Suite.Portable.Appenders
{
    public class StreamAppenderSettings
    {
        public long DesiredFileSize { get; internal set; }
        public TimeSpan DesiredLogTimeFrame { get; internal set; }
        private int _bufferSizeItems;

        public int BufferSizeItems
        {
            get
            {
                return _bufferSizeItems;
            }
            internal set
            {
                // Caps the value at MaxBufferSize, so 80 becomes 50, while 0 and negative values
                // pass through unchanged.
                _bufferSizeItems = value > MaxBufferSize ? MaxBufferSize : value;
            }
        }

        public static StreamAppenderSettings Default
        {
            get
            {
                return new StreamAppenderSettings { DesiredFileSize = 5120, DesiredLogTimeFrame = new TimeSpan(0, 0, 2, 0), BufferSizeItems = 0 };
            }
        }

        public static StreamAppenderSettings Parse(Dictionary<string, object> settings)
        {
            var defaultSettings = Default;

            // A null or empty dictionary returns plain defaults; otherwise each missing key falls
            // back to the same default inside GetProp.
            if (settings == null || settings.Count <= 0)
            {
                return defaultSettings;
            }

            // T is inferred as int from the 5120 default, so a stored size must be a boxed int for
            // GetProp's cast to succeed.
            defaultSettings.DesiredFileSize = settings.GetProp("appender.file.size", 5120);
            defaultSettings.BufferSizeItems = settings.GetProp("appender.buffered.items", 0);
            defaultSettings.DesiredLogTimeFrame = settings.GetProp("appender.time.frame", new TimeSpan(0, 0, 2, 0));

            return defaultSettings;
        }

        private const int MaxBufferSize = 50;
    }
}
