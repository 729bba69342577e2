/*
 * Backs the about page and makes the phone's hardware back button step back through navigation
 * while the page is shown.
 */
using Caliburn.Micro;
using Windows.Phone.UI.Input;
using Windows.UI.Xaml.Navigation;

namespace VideoCleaner.ViewModels
{
    public class AboutViewModel : Screen
    {
        readonly INavigationService _navigationService;

        public AboutViewModel(INavigationService navigationService)
        {
            _navigationService = navigationService;
            _navigationService.Navigating += _navigationService_Navigating;
            HardwareButtons.BackPressed += HardwareBackPressed;
        }

        /// <summary>
        /// Any navigation unhooks both handlers, so the static BackPressed event stops holding this
        /// view model and stops acting on later pages.
        /// </summary>
        void _navigationService_Navigating(object sender, NavigatingCancelEventArgs e)
        {
            HardwareButtons.BackPressed -= HardwareBackPressed;
            _navigationService.Navigating -= _navigationService_Navigating;
        }

        private void HardwareBackPressed(object sender, BackPressedEventArgs e)
        {
            if (_navigationService.CanGoBack)
            {
                _navigationService.GoBack();
                // Marked handled only when a step back happened; otherwise the system's default
                // back behavior runs.
                e.Handled = true;
            }
        }
    }
}
