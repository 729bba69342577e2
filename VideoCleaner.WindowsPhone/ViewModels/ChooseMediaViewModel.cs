/*
 * Drives the screen where the user picks a video from the app's shared video list, shown newest
 * first and grouped by creation-date group. The constructor subscribes to the videos-loaded event,
 * the hardware back button and navigation, and the first Navigating event removes all three
 * subscriptions. One popup field is shared by the trial reminder and the error dialogs, so the
 * back button and the dialog handlers close whichever popup was opened last. Choosing a video
 * loads its file and size, rejects it if loading fails or its pixel count exceeds the app maximum,
 * and otherwise stores it in app state, empties the list and opens the editor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Windows.ApplicationModel.Resources;
using Windows.ApplicationModel.Store;
using Windows.Phone.UI.Input;
using Windows.Storage;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls.Primitives;
using Windows.UI.Xaml.Navigation;
using Caliburn.Micro;
using RenderEngine;
using VideoCleaner.Analytics;
using VideoCleaner.Controllers;
using VideoCleaner.Models;
using VideoCleaner.Utils;

namespace VideoCleaner.ViewModels
{
    public class ChooseMediaViewModel : Screen
    {
        /// <summary>
        /// Holds the most recently opened popup; opening another dialog replaces this reference.
        /// </summary>
        Popup _messagePopup;


        readonly INavigationService _navigationService;
        IEnumerable<IGrouping<string, MediaItem>> _videos;

        public IEnumerable<IGrouping<string, MediaItem>> Videos
        {
            get
            {
                // Built lazily on first read; later updates come through the setter from
                // App_VideosLoaded.
                if (_videos == null)
                {
                    _videos = App.Videos.OrderByDescending(x => x.DateCreated).GroupBy(x => x.DateCreatedGroup);
                }
                return _videos;
            }
            set
            {
                // Each call to the LINQ chain yields a new object, so a reload from
                // App_VideosLoaded always raises the change notification.
                if (ReferenceEquals(_videos, value))
                    return;
                _videos = value;
                NotifyOfPropertyChange("Videos");
            }
        }

        private void App_VideosLoaded(object sender, EventArgs e)
        {
            Videos = App.Videos.OrderByDescending(x => x.DateCreated).GroupBy(x => x.DateCreatedGroup);
        }

        public ChooseMediaViewModel(INavigationService navigationService)
        {
            _navigationService = navigationService;
            _navigationService.Navigating += _navigationService_Navigating;
            App.VideosLoaded += App_VideosLoaded;
            HardwareButtons.BackPressed += HardwareBackPressed;
        }


        /// <summary>
        /// Removes every subscription made in the constructor, itself included, so the handlers
        /// stop firing once any navigation away from this screen starts.
        /// </summary>
        void _navigationService_Navigating(object sender, NavigatingCancelEventArgs e)
        {
            App.VideosLoaded -= App_VideosLoaded;
            HardwareButtons.BackPressed -= HardwareBackPressed;
            _navigationService.Navigating -= _navigationService_Navigating;
        }

        private void HardwareBackPressed(object sender, BackPressedEventArgs e)
        {
            // An open dialog is closed first and the press consumed, so back dismisses the popup
            // instead of leaving the page.
            if (_messagePopup != null && _messagePopup.IsOpen)
            {
                _messagePopup.IsOpen = false;
                e.Handled = true;
                return;
            }

            var navigationService = IoC.Get<INavigationService>();
            // With no back stack, Handled stays false and the platform's default back behaviour
            // applies.
            if (navigationService.CanGoBack)
            {
                navigationService.GoBack();
                e.Handled = true;
            }
        }

        public void About()
        {
            _navigationService.NavigateToViewModel<AboutViewModel>();
        }

        public void Trial()
        {
            var control = new TrialReminderMessageDialog();
            control.BuyTapped += BuyTapped;
            control.CancelTapped += CancelTapped;
            // Sizing the popup to the window bounds makes the dialog cover the whole screen.
            var manifestProperties = Window.Current.Bounds;
            _messagePopup = new Popup { Height = manifestProperties.Height, Width = manifestProperties.Width, Child = control, IsOpen = true };
        }

        private void CancelTapped(object sender, EventArgs eventArgs)
        {
            _messagePopup.IsOpen = false;
        }

        private async void BuyTapped(object sender, EventArgs eventArgs)
        {
            // Passing false requests no receipt; the popup closes after the request completes,
            // whatever its outcome.
            await CurrentApp.RequestAppPurchaseAsync(false);
            if (_messagePopup != null)
            {
                _messagePopup.IsOpen = false;
            }
        }

        public async void VideoSelected(MediaItem video)
        {
            // The flag is absent only until the first selection, so activation end is logged once
            // per local app data.
            if (ApplicationData.Current.LocalSettings.Values["FirstVideoSelected"] == null)
            {
                ApplicationData.Current.LocalSettings.Values["FirstVideoSelected"] = "done";
                AnalyticsLogic.LogActivationEnd();
            }

            bool success = true;
            try
            {
                video.File = await StorageFile.GetFileFromPathAsync(video.Video.FilePath);

                var videoProperties = await video.File.Properties.GetVideoPropertiesAsync();
                video.Width = videoProperties.Width;
                video.Height = videoProperties.Height;
            }
            catch
            {
                // A failed path lookup or property read both end here and are reported with the
                // same load error.
                success = false;
            }

            if (video.File == null || !success)
            {
                var resourceLoader = new ResourceLoader();
                ShowErrorPopup(resourceLoader.GetString("ErrorFailedToLoadVideo"));
            }
            else if (video.Width * video.Height > App.MaxResolution.Width * App.MaxResolution.Height)
            {
                var resourceLoader = new ResourceLoader();
                ShowErrorPopup(resourceLoader.GetString("ResolutionNotSupportedMessage_"), resourceLoader.GetString("ResolutionNotSupportedTitle_"));
            }
            else
            {
                var resolution = RenderEngineService.Instance.MaxCameraVideoResolution;
                // A video above the camera maximum but within the app maximum is still accepted;
                // it is only logged.
                if (video.Width * video.Height > resolution.Width * resolution.Height)
                {
                    AnalyticsLogic.Log4KVideo();
                }

                App.Video = video;
                App.SelectedAudioTrack = null;
                // The list is disposed and emptied before leaving; the Videos query reads
                // App.Videos lazily, so it would now enumerate nothing.
                App.Videos.DisposeAll();
                App.Videos.Clear();
                _navigationService.NavigateToViewModel<EditMediaViewModel>();
            }
        }

        private void ShowErrorPopup(string message, string title = null)
        {
            var control = new ErrorDialog {Message = message};
            // A null or whitespace title keeps the dialog's default header.
            if (!string.IsNullOrWhiteSpace(title))
            {
                control.Header = title;
            }
            var windowBounds = Window.Current.Bounds;
            _messagePopup = new Popup { Height = windowBounds.Height, Width = windowBounds.Width, Child = control, IsOpen = true };
            // The handler reads the field when tapped, so it closes whichever popup is current at
            // that moment.
            control.yesTapped += (o, args) =>
            {
                _messagePopup.IsOpen = false;
            };
        }
    }
}
