// Stands in for Caliburn.Micro.CaliburnApplication (Caliburn.Micro MVVM framework, not served here): the app's base.
// When the window is created (or at the latest when the root view is shown) IoC is pointed at GetInstance,
// GetAllInstances and BuildUp, and Configure runs once. DisplayRootView creates the root frame, hands it to
// PrepareViewFirst, and navigates it to the view.
using System;
using System.Collections.Generic;
using Windows.ApplicationModel;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;

namespace Caliburn.Micro
{
    public class CaliburnApplication : Application
    {
        private bool _isInitialized;

        public CaliburnApplication()
        {
            Suspending += OnSuspending;
            UnhandledException += OnUnhandledException;
        }

        protected void Initialize()
        {
            if (_isInitialized)
            {
                return;
            }
            _isInitialized = true;

            IoC.GetInstance = GetInstance;
            IoC.GetAllInstances = GetAllInstances;
            IoC.BuildUp = BuildUp;
            Configure();
        }

        protected override void OnWindowCreated(WindowCreatedEventArgs args)
        {
            base.OnWindowCreated(args);
            Initialize();
        }

        protected virtual void Configure()
        {
        }

        protected virtual void PrepareViewFirst(Frame rootFrame)
        {
        }

        protected void DisplayRootView<T>()
        {
            Initialize();

            var rootFrame = Window.Current.Content as Frame;
            if (rootFrame == null)
            {
                rootFrame = new Frame();
                PrepareViewFirst(rootFrame);
                Window.Current.Content = rootFrame;
            }

            rootFrame.Navigate(typeof(T));
            Window.Current.Activate();
        }

        protected virtual object GetInstance(Type service, string key)
        {
            return Activator.CreateInstance(service);
        }

        protected virtual IEnumerable<object> GetAllInstances(Type service)
        {
            return new[] { Activator.CreateInstance(service) };
        }

        protected virtual void BuildUp(object instance)
        {
        }

        protected virtual void OnSuspending(object sender, SuspendingEventArgs e)
        {
        }

        protected virtual void OnUnhandledException(object sender, Windows.UI.Xaml.UnhandledExceptionEventArgs e)
        {
        }
    }
}
