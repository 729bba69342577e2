/*
 * Records the type name of the page shown in a XAML Frame after each non-refresh navigation, into
 * a thread-safe queue. The queue serves as a navigation trail that ExceptionManager empties and
 * logs when an exception is reported.
 */
using System;
using System.Collections.Concurrent;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Navigation;

namespace Brirobex.Inuit.Suite.Portable.Tumivut
{
    internal class CrashFrameObserver
    {
        private readonly Frame _frame;
        /// <summary>
        /// Written on the UI thread by OnNavigated and drained from whatever thread reports an
        /// exception, hence the concurrent queue.
        /// </summary>
        private readonly ConcurrentQueue<string> _navigationHistory;

        public ConcurrentQueue<string> History
        {
            get { return _navigationHistory; }
        }

        public CrashFrameObserver(Frame frame)
        {
            _navigationHistory = new ConcurrentQueue<string>();
            _frame = frame;
            frame.Navigated += OnNavigated;
        }

        /// <summary>
        /// Yields the runtime type name of the displayed content, or an empty string when the frame
        /// or its content is null.
        /// </summary>
        private string GetCurrentPageName(Frame frame)
        {
            if (frame != null && frame.Content != null)
            {
                return frame.Content.GetType().Name;
            }

            return String.Empty;
        }

        private void OnNavigated(object sender, NavigationEventArgs eventArgs)
        {
            // A refresh reloads the page already recorded, so logging it would only add a
            // duplicate entry.
            if (eventArgs.NavigationMode == NavigationMode.Refresh)
            {
                return;
            }

            _navigationHistory.Enqueue(GetCurrentPageName(_frame));
        }
    }
}
