// Stands in for Windows.Phone.UI.Input.HardwareButtons, the phone's hardware Back button (Windows Phone API, not in the
// Windows SDK). BackPressed is raised from SystemNavigationManager's BackRequested, and Handled is passed back to it.
using System;
using Windows.UI.Core;

namespace Windows.Phone.UI.Input
{
    public static class HardwareButtons
    {
        private static EventHandler<BackPressedEventArgs> _backPressed;
        private static bool _isHooked;

        public static event EventHandler<BackPressedEventArgs> BackPressed
        {
            add
            {
                if (!_isHooked)
                {
                    var navigationManager = SystemNavigationManager.GetForCurrentView();
                    // a phone always has its Back button: show the system one
                    navigationManager.AppViewBackButtonVisibility = AppViewBackButtonVisibility.Visible;
                    navigationManager.BackRequested += OnBackRequested;
                    _isHooked = true;
                }
                _backPressed += value;
            }
            remove
            {
                _backPressed -= value;
            }
        }

        private static void OnBackRequested(object sender, BackRequestedEventArgs e)
        {
            var args = new BackPressedEventArgs();
            _backPressed?.Invoke(null, args);
            if (args.Handled)
            {
                e.Handled = true;
            }
        }
    }
}
