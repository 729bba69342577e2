// Stands in for Caliburn.Micro.INavigationService (Caliburn.Micro MVVM framework, not served here): navigation of the root frame.
using System;
using Windows.UI.Xaml.Navigation;

namespace Caliburn.Micro
{
    public interface INavigationService
    {
        event NavigatingCancelEventHandler Navigating;

        bool CanGoBack { get; }

        void GoBack();

        bool Navigate(Type sourcePageType, object parameter = null);
    }
}
