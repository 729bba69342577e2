/*
 * Subscribes to a navigation frame's load, navigation and tap events and turns each one into a
 * receptor log entry. Every entry carries the type name of the page currently shown and a path of
 * element type names from the event sender up to the frame. Navigation modes are mapped to a
 * receptor event type before logging.
 */
using System.Text;
using Brirobex.Inuit.Suite.Portable.Contracts.Receptor;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Navigation;

namespace Brirobex.Inuit.Suite.Portable.Receptor
{
    internal class FrameObserver
    {
        private readonly Frame _frame;
        private readonly ReceptorLogger _logger;

        /// <summary>
        /// Both arguments must be non-null: the frame is used immediately and the logger on every
        /// event.
        /// </summary>
        public FrameObserver(Frame frame, ReceptorLogger logger)
        {
            _frame = frame;
            _logger = logger;

            frame.Loaded += OnLoaded;
            frame.Navigating += OnNavigating;
            frame.Navigated += OnNavigated;
            frame.Tapped += OnTapped;
        }

        private void OnLoaded(object sender, RoutedEventArgs eventArgs)
        {
            _logger.LogLoadedEvent(GetCurrentPageName(_frame), GetSenderId(sender));
        }

        /// <summary>
        /// Returns an empty string when no page is shown.
        /// </summary>
        private string GetCurrentPageName(Frame frame)
        {
            if (frame != null && frame.Content != null)
            {
                return frame.Content.GetType().Name;
            }

            return string.Empty;
        }

        /// <summary>
        /// A sender that is not a UI element yields its type name, and a null sender yields an
        /// empty string.
        /// </summary>
        private string GetSenderId(object sender)
        {
            var senderAsFrameworkElement = sender as FrameworkElement;
            if (senderAsFrameworkElement == null)
            {
                return sender != null ? sender.GetType().Name : "";
            }

            // Walks up the Parent chain, joining type names with '/', and stops before the hosting
            // Frame. Example: a Button in a StackPanel in a Grid whose parent is the Frame gives
            // "Button/StackPanel/Grid". A FlipView adds its selected index, as in "FlipView[2]".
            var builder = new StringBuilder();
            while (senderAsFrameworkElement != null)
            {
                builder.Append(senderAsFrameworkElement.GetType().Name);

                var flipView = senderAsFrameworkElement as FlipView;
                if (flipView != null)
                {
                    builder.Append("[").Append(flipView.SelectedIndex).Append("]");
                }

                senderAsFrameworkElement = senderAsFrameworkElement.Parent as FrameworkElement;
                if (senderAsFrameworkElement is Frame)
                    break;

                if (senderAsFrameworkElement != null)
                {
                    builder.Append("/");
                }
            }
            return builder.ToString();
        }

        private void OnNavigating(object sender, NavigatingCancelEventArgs eventArgs)
        {
            var type = GetReceptorType(eventArgs.NavigationMode);
            _logger.LogNavigating(type, GetCurrentPageName(_frame), GetSenderId(sender));
        }

        /// <summary>
        /// New and Forward count as navigating to a page and Back as navigating from one. Any other
        /// mode, such as Refresh, stays Invalid and is still logged.
        /// </summary>
        private static ReceptorEventType GetReceptorType(NavigationMode navigationMode)
        {
            var type = ReceptorEventType.Invalid;
            switch (navigationMode)
            {
                case NavigationMode.New:
                case NavigationMode.Forward:
                    type = ReceptorEventType.NavigatedTo;
                    break;
                case NavigationMode.Back:
                    type = ReceptorEventType.NavigatedFrom;
                    break;
            }
            return type;
        }

        private void OnNavigated(object sender, NavigationEventArgs eventArgs)
        {
            var type = GetReceptorType(eventArgs.NavigationMode);
            _logger.LogNavigated(type, GetCurrentPageName(_frame), GetSenderId(sender));
        }

        /// <summary>
        /// The tap position is measured relative to the frame.
        /// </summary>
        private void OnTapped(object sender, TappedRoutedEventArgs e)
        {
            _logger.LogTapEvent(GetCurrentPageName(_frame), GetSenderId(sender), e.GetPosition(_frame));
        }
    }
}
