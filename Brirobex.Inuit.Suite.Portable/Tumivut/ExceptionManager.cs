/*
 * Catches unhandled XAML exceptions and unobserved task exceptions and logs each one as a crash
 * event. Before the crash event, it logs the navigation trail collected by CrashFrameObserver. The
 * crash event carries exception details, thread info, memory figures, network and GPS state, and,
 * when logged on the UI thread, orientation. The observer is supplied later through
 * UpdateCrashFrameObserver, so until it arrives no navigation trail is logged.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Windows.UI.Xaml;
using Brirobex.Inuit.Suite.Portable.Contracts;
using Brirobex.Inuit.Suite.Portable.InfoProviders;
using Brirobex.Inuit.Suite.Portable.Contracts.Tumivut;
using ExceptionInfo = Brirobex.Inuit.Suite.Portable.Contracts.Tumivut.ExceptionInfo;
using Windows.Networking.Connectivity;

namespace Brirobex.Inuit.Suite.Portable.Tumivut
{
    internal class ExceptionManager
    {
        private readonly IUiDispatcherHelper _uiDispatcherHelper;
        private readonly ILogger _logger;
        private CrashFrameObserver _crashFrameObserver;

        public ExceptionManager(IUiDispatcherHelper uiDispatcherHelper)
        {
            _logger = LogManager.CreateLogger("CrashLogger");
            _uiDispatcherHelper = uiDispatcherHelper;

            // Both handlers are registered for the lifetime of the instance, so creating a second
            // ExceptionManager would log each exception twice.
            Windows.UI.Xaml.Application.Current.UnhandledException += InternalOnUnhandledException;
            TaskScheduler.UnobservedTaskException += InternalOnUnobservedTaskException;
        }

        public IMemoryManager MemoryManager { get; set; }

        /// <summary>
        /// Called from CrashManagerInternal once a Frame exists on window activation.
        /// </summary>
        public void UpdateCrashFrameObserver(CrashFrameObserver crashFrameObserver)
        {
            _crashFrameObserver = crashFrameObserver;
        }

        private void InternalOnUnobservedTaskException(object sender, UnobservedTaskExceptionEventArgs e)
        {
            LogExceptionInternal(e.Exception);
        }

        private void LogExceptionInternal(Exception exception)
        {
            // Emptying the queue means each crash reports only navigations since the previous
            // report.
            if (_crashFrameObserver != null)
            {
                while (!_crashFrameObserver.History.IsEmpty)
                {
                    string pageName;
                    // TryDequeue is used because another thread can empty the queue between the
                    // IsEmpty check and the dequeue.
                    if (_crashFrameObserver.History.TryDequeue(out pageName))
                    {
                        // Each page is logged as its own warning event before the crash event, so
                        // the trail precedes the crash in the log.
                        _logger.Log(new EventItem
                        {
                            Name = "CrashFrameObserver",
                            Time = ApplicationExtensions.GetCurrentTime(),
                            Type = EventType.Log,
                            Log = new Brirobex.Inuit.Suite.Portable.Contracts.Log.LogData
                            {
                                Message = string.Format("Navigated to page {0}", pageName),
                                Severity = LogSeverity.Warning
                            }
                        });
                    }
                }
            }

            LogCrash(exception);
        }

        private void InternalOnUnhandledException(object sender, Windows.UI.Xaml.UnhandledExceptionEventArgs e)
        {
            LogExceptionInternal(e.Exception);
        }

        private void LogCrash(Exception e)
        {
            EventItem crash = PrepareCrashData(e);
            _logger.Log(crash);
        }

        private EventItem PrepareCrashData(Exception exception)
        {
            // The thread flags are derived by comparing against the id stored in
            // CrashManagerBase.Start; for example, with Start on thread 1 and a crash on thread 7,
            // IsUiThread is false and IsThreadPoolThread is true.
            var currentThreadId = Environment.CurrentManagedThreadId;

            EventItem item = new EventItem
            {
                Time = ApplicationExtensions.GetCurrentTime(),
                Type = EventType.Crash,
                Name = "Crash",
                Tumivut = new TumivutData
                {
                    Basic = new BasicData
                    {
                        Exception = ExceptionInfoProvider.ExceptionInfo(exception),
                        Thread = new ThreadInfo
                        {
                            CurrentCulture = CultureInfoProvider.CurrentCulture(),
                            CurrentUiCulture = CultureInfoProvider.CurrentUiCulture(),
                            IsThreadPoolThread = currentThreadId != CrashManagerBase.MainThreadId,
                            IsUiThread = currentThreadId == CrashManagerBase.MainThreadId,
                            Name = currentThreadId.ToString(),
                            ThreadState = null
                        },
                        CurrentMemoryUsage = (MemoryManager != null) ? (int)MemoryManager.CurrentUsage : 0,
                        MemoryUsageLimit =  (MemoryManager != null) ? (int)MemoryManager.UsageLimit : 0
                    },
                    Additional = new AdditionalData
                    {
                        Network = NetworkInfoProvider.NetworkInfo(),
                        DeviceInfo = new DeviceInfo
                        {
                            BatteryLevel = null,
                            GpsActive = GpsInfoProvider.GpsActive(),
                            PowerSource = null
                        }
                    }
                }
            };

            // The orientation fields are left unset off the UI thread, so this step runs only when
            // the dispatcher reports thread access.
            if (_uiDispatcherHelper.IsCurrentThreadUiThread())
            {
                UpdateOrientation(item);
            }

            return item;
        }

        private void UpdateOrientation(EventItem item)
        {
            OrientationInfoProvider orientationInfo = OrientationInfoProvider.GetOrientationInfo();

            item.Tumivut.Additional.DeviceInfo.ApplicationOrientation = orientationInfo.ApplicationOrientation;
            item.Tumivut.Additional.DeviceInfo.DeviceOrientation = orientationInfo.DeviceOrientation;
        }
    }
}
