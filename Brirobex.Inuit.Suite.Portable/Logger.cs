/*
 * Turns log calls into EventItem records and writes each serialized record to every appender. The
 * severity methods build a Log-type item stamped with the logger's name and the current time. The
 * Format variants first build the message with string.Format. When an appender returns a file from
 * Append, that file is queued for upload, but only if an uploader was supplied.
 */
using System.Collections.Generic;
using Brirobex.Inuit.Suite.Portable.Appenders;
using Brirobex.Inuit.Suite.Portable.Contracts;
using Brirobex.Inuit.Suite.Portable.Contracts.Log;
using Brirobex.Inuit.Suite.Portable.Uploader;

namespace Brirobex.Inuit.Suite.Portable
{
    internal class Logger : ILogger
    {
        /// <summary>
        /// Holds the caller's list by reference, so changes the caller makes to that list affect
        /// later logging.
        /// </summary>
        private readonly List<IAppender> _appenders;
        private readonly IFileUploader _fileUploader;

        public Logger(List<IAppender> appenders, string name, IFileUploader fileUploader)
        {
            _appenders = appenders;
            _fileUploader = fileUploader;
            Name = name;
        }

        public string Name { get; private set; }

        public void LogDebug(string message)
        {
            LogMessage(message, LogSeverity.Debug);
        }

        public void LogDebugFormat(string messageFormat, params object[] parameters)
        {
            // string.Format throws on a null format, or on a placeholder beyond the parameters,
            // such as "{1}" with one parameter, before anything is logged.
            LogDebug(string.Format(messageFormat, parameters));
        }

        public void LogInfo(string message)
        {
            LogMessage(message, LogSeverity.Info);
        }

        public void LogInfoFormat(string messageFormat, params object[] parameters)
        {
            LogInfo(string.Format(messageFormat, parameters));
        }

        public void LogWarn(string message)
        {
            LogMessage(message, LogSeverity.Warning);
        }

        public void LogWarnFormat(string messageFormat, params object[] parameters)
        {
            LogWarn(string.Format(messageFormat, parameters));
        }

        public void LogError(string message)
        {
            LogMessage(message, LogSeverity.Error);
        }

        public void LogErrorFormat(string messageFormat, params object[] parameters)
        {
            LogError(string.Format(messageFormat, parameters));
        }

        public void Log(EventItem item)
        {
            if (item == null)
            {
                // A null item is dropped without writing anything.
                return;
            }

            // The item is serialized once, and the same bytes go to every appender.
            var data = item.Serialize();
            // Iterating a snapshot keeps the loop from failing if the shared list is changed while
            // logging.
            foreach (var appender in _appenders.ToArray())
            {
                var switchedFile = appender.Append(data);
                if (switchedFile != null && _fileUploader != null)
                {
                    // With no uploader, returned files are simply not queued.
                    _fileUploader.AddToQueue(switchedFile);
                }
            }
        }

        private void LogMessage(string message, LogSeverity severity)
        {
            Log(new EventItem
            {
                Name = Name,
                Time = ApplicationExtensions.GetCurrentTime(),
                Type = EventType.Log,
                Log = new LogData
                {
                    Message = message,
                    Severity = severity
                }
            });
        }
    }
}
