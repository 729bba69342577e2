using System;
using Windows.ApplicationModel.Activation;
using Windows.Foundation;
using Windows.Graphics.Display;
using Windows.Storage;
using Windows.UI;
using Windows.UI.Core;
using Windows.UI.Popups;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Media.Animation;
using Windows.UI.ViewManagement;

namespace VideoCleaner.Views
{
    public sealed partial class ExtendedSplashView : PageBase
    {
        /// <summary>
        /// One-shot wait: started when the image opens and stopped on its first tick, so the
        /// rotation begins 2.5 s later.
        /// </summary>
        private readonly DispatcherTimer _timer = new DispatcherTimer();
        /// <summary>
        /// Both handlers are invoked directly, so callers must assign them before the image opens
        /// and before the rotation ends.
        /// </summary>
        public EventHandler RotationDoneHandler;
        public EventHandler PictureLoadedHandler;

        public ExtendedSplashView()
        {
            // register timer tick event
            _timer.Tick += TimerTick;
            _timer.Interval = TimeSpan.FromSeconds(2.5);

            // Lock to landscape
            DisplayInformation.AutoRotationPreferences = DisplayOrientations.Landscape;

            // Hide the status bar
            StatusBar statusBar = StatusBar.GetForCurrentView();
            // Not awaited, since a constructor cannot await; construction goes on while the bar
            // hides.
            statusBar.HideAsync();

            // hack, the about page has no access to the datacontext thus it can't now 
            // if it has to navigate back to itself when the windows back key is pressed.
            // thus we need to store it.
            ApplicationData.Current.LocalSettings.Values["ABOUT"] = 0;

            // Must precede the subscription below, because extendedSplashImage is only set by
            // InitializeComponent.
            this.InitializeComponent();
            this.extendedSplashImage.ImageOpened += extendedSplashImage_ImageOpened;
        }

        private void extendedSplashImage_ImageOpened(object sender, RoutedEventArgs e)
        {
            // start the timer used to wait and start the rotation
            _timer.Start();

            // delegate picture loaded event
            this.PictureLoadedHandler(this, EventArgs.Empty);
        }
        
        void TimerTick(object sender, object e)
        {
            // stop timer
            _timer.Stop();

            // config rotation transformation
            Rect bounds = Window.Current.Bounds;
            // Pivot is the window centre, e.g. (400, 240) for an 800 x 480 window, which is the
            // image centre only if the image fills the window.
            var rotation = new RotateTransform
            {
                CenterX = bounds.Width / 2,
                CenterY = bounds.Height / 2
            };
            extendedSplashImage.RenderTransform = rotation;

            // rotation animation for image
            var animation = new DoubleAnimation
            {
                Duration = TimeSpan.FromMilliseconds(1000)
            };

            // prov. storyboard and add the animation
            var storyboard = new Storyboard();
            storyboard.Children.Add(animation);

            // set the animation
            Storyboard.SetTarget(animation, extendedSplashImage);
            Storyboard.SetTargetProperty(animation, "(Image.RenderTransform).(RotateTransform.Angle)");
            // No From, so it starts at the current Angle, 0 for this new transform: 0 to 90
            // degrees in one second.
            animation.To = 90;

            // the storyboard must be loaded as a resource
            Resources.Add("RotationStoryBoard", storyboard);

            // start animation
            storyboard.Begin();

            // when the rotation is completed, fire event to start loading
            storyboard.Completed += RotationCompleted;
        }

        /// <summary>
        /// Subscribed after Begin but still reached, since Completed only fires once the one-second
        /// animation ends.
        /// </summary>
        void RotationCompleted(object sender, object e)
        {
            // the rotation is done, signal to continue the init process
            this.RotationDoneHandler(this, EventArgs.Empty);
        }
    }
}
