// Stands in for Caliburn.Micro's FrameAdapter (Caliburn.Micro MVVM framework, not served here): the INavigationService of the
// root frame. When a view is shown it gets its view model from IoC by name, and the Screen life cycle runs:
// OnActivate, OnViewLoaded(view) when the view is loaded, OnDeactivate(false) when navigating away.
using System;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Navigation;

namespace Caliburn.Micro
{
    internal class FrameAdapter : INavigationService
    {
        private readonly Frame _frame;

        public FrameAdapter(Frame frame)
        {
            _frame = frame;
            _frame.Navigating += OnNavigating;
            _frame.Navigated += OnNavigated;
        }

        public event NavigatingCancelEventHandler Navigating;

        public bool CanGoBack
        {
            get { return _frame.CanGoBack; }
        }

        public void GoBack()
        {
            _frame.GoBack();
        }

        public bool Navigate(Type sourcePageType, object parameter = null)
        {
            return _frame.Navigate(sourcePageType, parameter);
        }

        private void OnNavigating(object sender, NavigatingCancelEventArgs e)
        {
            Navigating?.Invoke(this, e);
            if (e.Cancel)
            {
                return;
            }

            var view = _frame.Content as FrameworkElement;
            var screen = view?.DataContext as Screen;
            if (screen != null)
            {
                screen.Deactivate(false);
            }
        }

        private void OnNavigated(object sender, NavigationEventArgs e)
        {
            var view = e.Content as FrameworkElement;
            if (view == null)
            {
                return;
            }

            if (view.DataContext == null)
            {
                var viewModelType = ViewLocator.LocateViewModelType(view.GetType());
                var viewModel = viewModelType == null ? null : IoC.GetInstance(viewModelType, null);
                if (viewModel != null)
                {
                    ViewLocator.Bind(viewModel, view);
                }
            }

            var screen = view.DataContext as Screen;
            if (screen == null)
            {
                return;
            }

            screen.Activate();
            RoutedEventHandler loaded = null;
            loaded = (o, args) =>
            {
                view.Loaded -= loaded;
                screen.ViewLoaded(view);
            };
            view.Loaded += loaded;
        }
    }
}
