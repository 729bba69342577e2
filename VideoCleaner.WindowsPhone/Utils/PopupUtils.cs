/*
 * Builds the app's error dialog and wraps a control in a popup sized to the whole current window.
 */
using VideoCleaner.Controllers;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Controls.Primitives;

namespace VideoCleaner.Utils
{
    public static class PopupUtils
    {
        public static ErrorDialog CreateErrorPopup(string message, string title = null)
        {
            var control = new ErrorDialog { Message = message };
            // A null, empty or blank title leaves the dialog's own header in place.
            if (!string.IsNullOrWhiteSpace(title))
            {
                control.Header = title;
            }
            return control;
        }

        public static Popup CreatePopup(Control content)
        {
            var windowBounds = Window.Current.Bounds;
            // IsOpen is set here, so the popup shows as soon as it is created.
            return new Popup { Height = windowBounds.Height, Width = windowBounds.Width, Child = content, IsOpen = true };
        }
    }
}
