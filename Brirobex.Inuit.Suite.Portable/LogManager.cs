/*
 * Static entry point that sets up logging once and hands out loggers. Init builds the uploader and
 * one stream appender that writes to a log folder under the app's local storage. On a background
 * task it then passes the folder's existing files, minus the one being written, to the uploader
 * and logs a session-start event. All loggers share the static appender list and the uploader.
 * InitLock guards both initialization and lazy folder creation.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Brirobex.Inuit.Suite.Portable.Appenders;
using Brirobex.Inuit.Suite.Portable.Contracts;
using Brirobex.Inuit.Suite.Portable.IO;
using Brirobex.Inuit.Suite.Portable.Triggers;
using Brirobex.Inuit.Suite.Portable.Uploader;
using Windows.Storage;

namespace Brirobex.Inuit.Suite.Portable
{
    public static class LogManager
    {
        private static readonly object InitLock = new object();
        private static IFileUploader _fileUploader;
        private static readonly List<IAppender> Appenders = new List<IAppender>();

        private static bool _initialized;
        private static IFolder _logFolder;

        /// <summary>
        /// Before Init, the logger receives a null uploader and the still-empty appender list.
        /// </summary>
        public static ILogger CreateLogger(string name)
        {
            return new Logger(Appenders, name, _fileUploader);
        }


        public static void Init(string applicationId)
        {
            InitInternal(applicationId, LoggerSettings.Default);
        }

        /// <summary>
        /// Keys missing from the dictionary fall back to defaults in LoggerSettings.Parse.
        /// </summary>
        public static void Init(string applicationId, Dictionary<string, object> settings)
        {
            var loggerSettings = LoggerSettings.Parse(settings);
            InitInternal(applicationId, loggerSettings);
        }

        /// <summary>
        /// Created lazily under the lock and cached, with a fixed subfolder name.
        /// </summary>
        internal static IFolder LogFolder
        {
            get
            {
                lock (InitLock)
                {
                    if (_logFolder != null)
                    {
                        return _logFolder;
                    }

                    var localFolder = ApplicationData.Current.LocalFolder;
                    return _logFolder = new Folder(localFolder, "brirobex.inuit.suite");
                }
            }
        }

        internal static void InitInternal(string applicationId, LoggerSettings settings)
        {
            lock (InitLock)
            {
                // Only the first call takes effect, and settings passed to later calls are
                // ignored.
                if (_initialized)
                {
                    return;
                }

                _fileUploader = CreateUploader(applicationId, settings.UploaderSettings);
                var appender = AppenderFactory.GetStreamAppender(LogFolder, settings.AppenderSettings);

                Appenders.Add(appender);
                // Runs off the caller's thread and blocks a pool thread on the folder listing.
                Task.Run(() =>
                {
                    var files = LogFolder.GetAllFilesAsync().Result;
                    // The file still being appended to is excluded by name, so it is not handed to
                    // the uploader mid-write.
                    if (files != null && appender.CurrentFile != null)
                    {
                        files = files.Except(new[] {appender.CurrentFile}, new FileEqualityComparer()).ToList();
                    }

                    _fileUploader.InitUpload(files);
                    // Logged after the upload setup. SessionManager makes sure the event is
                    // produced at most once.
                    LogSessionStart(settings.LogSessionStart);
                });

                _initialized = true;
            }
        }

        private static void LogSessionStart(bool logSessionStart)
        {
            if (!logSessionStart)
            {
                return;
            }

            var sessionStart = SessionManager.SessionStartEvent();
            if (sessionStart != null)
            {
                var logger = CreateLogger("SessionStart");
                logger.Log(sessionStart);
            }
        }

        private static IFileUploader CreateUploader(string appId, UploaderSettings settings)
        {
            var internetAvailableTrigger = new InternetAvailableTrigger();

            // A built-in base URL is used when none is configured, and the assignment writes back
            // into the settings object.
            if (string.IsNullOrEmpty(settings.BaseUrl))
            {
                settings.BaseUrl = "https://inuit.example/inuit/api/";
            }
            var contentProvider = new JsonUploadContentProvider();
            var httpUploader = new HttpUploader(settings.BaseUrl, appId);

            // Also stored in the static field, so the side effect and the return value refer to
            // the same uploader. Uploads fire on a timed interval, and the internet trigger is
            // passed separately.
            _fileUploader = new FileUploader(contentProvider, httpUploader, internetAvailableTrigger, new List<IUploadTrigger>()
            {
                new TimeIntervalTrigger(settings.TimedInterval)
            });

            return _fileUploader;
        }
    }
}
