// Stands in for Caliburn.Micro's NavigateToViewModel (Caliburn.Micro MVVM framework, not served here):
// navigates to the view whose name matches the view model's (X.ViewModels.NameViewModel -> X.Views.NameView).
namespace Caliburn.Micro
{
    public static class NavigationExtensions
    {
        public static void NavigateToViewModel<TViewModel>(this INavigationService navigationService, object parameter = null)
        {
            navigationService.Navigate(ViewLocator.LocateViewType(typeof(TViewModel)), parameter);
        }
    }
}
