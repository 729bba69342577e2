/*
 * Performs one-time setup of crash reporting. Logging is initialised first, then an
 * ExceptionManager is created for the main view's dispatcher. Depending on the settings, it also
 * attaches a navigation observer on the first window activation and forwards memory usage changes
 * as warning events. Later calls to Init return without effect once an ExceptionManager exists.
 */
using Windows.ApplicationModel.Core;
using Windows.UI.Core;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Brirobex.Inuit.Suite.Portable.Contracts;

namespace Brirobex.Inuit.Suite.Portable.Tumivut
{
    internal static class CrashManagerInternal
    {
        private static readonly object InitLock = new object();

        private static ExceptionManager _exceptionManager;
        private static CrashFrameObserver _crashFrameObserver;
        private static WindowActivatedEventHandler _windowActivated;
        private static IMemoryManager _memoryManager;

        private static ILogger MemoryLogger;

        public static void Init(CrashManagerSettings settings, IMemoryManager memoryManager)
        {
            // The lock plus the null check make repeated or concurrent Init calls no-ops after the
            // first one.
            lock (InitLock)
            {
                if (_exceptionManager != null)
                    return;

                // Must run before CreateLogger here and before the ExceptionManager constructor,
                // which creates its own logger.
                LogManager.InitInternal(settings.AppId, settings.LoggerSettings);
                MemoryLogger = LogManager.CreateLogger("MemoryWarning");

                CoreWindow mainWindow = CoreApplication.MainView.CoreWindow;
                _exceptionManager = new ExceptionManager(new UiDispatcherHelper(mainWindow.Dispatcher)) { MemoryManager = memoryManager };

                if (settings.NavigationLoggingEnabled)
                {
                    // The delegate is kept in a field so the same instance can be removed in
                    // OnWindowActivated.
                    _windowActivated = new WindowActivatedEventHandler(OnWindowActivated);
                    Window window = Window.Current;
                    window.Activated += _windowActivated;
                }

                // Both conditions are required: with the setting on but no manager supplied,
                // nothing is subscribed or started.
                if (settings.MemoryWarningEnabled && memoryManager!= null)
                {
                    _memoryManager = memoryManager;
                    _memoryManager.MemoryUsageChanged += LogMemoryWarning;
                    memoryManager.Start();
                }
            }
        }

        /// <summary>
        /// Turns each memory usage change into a warning-severity event whose name and message
        /// include the usage value.
        /// </summary>
        private static void LogMemoryWarning(MemoryUsageType memoryUsage)
        {
            EventItem item = new EventItem
            {
                Time = ApplicationExtensions.GetCurrentTime(),
                Type = EventType.MemoryWarning,
                Name = "Memory warning " + memoryUsage,
                Log = new Brirobex.Inuit.Suite.Portable.Contracts.Log.LogData
                {
                    Message = "Memory warning " + memoryUsage,
                    Severity = LogSeverity.Warning
                }
            }; 
            MemoryLogger.Log(item);
        }

        private static void OnWindowActivated(object sender, WindowActivatedEventArgs eventArgs)
        {
            // If the window content is not a Frame yet, the handler stays subscribed and tries
            // again on the next activation.
            Frame frame = Window.Current.Content as Frame;
            if (frame == null)
                return;
            _crashFrameObserver = new CrashFrameObserver(frame);
            _exceptionManager.UpdateCrashFrameObserver(_crashFrameObserver);
            // Unsubscribing after the first success keeps later activations from replacing the
            // observer and discarding its history.
            Window.Current.Activated -= _windowActivated;
        }
    }
}
