/*
 * Shows a landscape page that lists the app's videos and an inline preview player, and shows a "no
 * videos" message whenever the shared video list is empty. On load the page subscribes to the view
 * model's property changes and to window visibility changes, and it removes both on unload; each
 * event recomputes the message. Tapping a preview button reads the file's dimensions and rejects
 * videos whose pixel count exceeds App.MaxResolution. Otherwise it pauses, resumes or swaps the
 * one active MediaElement, which is tracked in three fields together with its icon and open
 * stream. End or failure of playback tears that state down, and errors appear in a popup.
 */
using Brirobex_Inuit_Media_WindowsPhone;
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices.WindowsRuntime;
using VideoCleaner.Controllers;
using VideoCleaner.Models;
using VideoCleaner.Utils;
using VideoCleaner.ViewModels;
using VideoCleaner.Views;
using Windows.ApplicationModel.Resources;
using Windows.Foundation;
using Windows.Graphics.Display;
using Windows.Storage;
using Windows.Storage.FileProperties;
using Windows.Storage.Streams;
using Windows.UI.Core;
using Windows.UI.ViewManagement;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Controls.Primitives;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Navigation;

namespace VideoCleaner.Views
{
    public sealed partial class ChooseMediaView : Page
    {
        /// <summary>
        /// Holds the popup most recently opened by ShowPopup; the error popup's button closes
        /// whatever this field refers to when it is tapped.
        /// </summary>
        private Windows.UI.Xaml.Controls.Primitives.Popup _messagePopup;
        /// <summary>
        /// The active preview, its play/pause icon and the stream feeding it are assigned together
        /// in PreviewButton_Tapped; only one preview plays at a time.
        /// </summary>
        private MediaElement _playingThumbnail;
        private SymbolIcon _playingPlayPause;
        private IRandomAccessStream _playingStream;

        public ChooseMediaView()
        {
            InitializeComponent();

            // The page forces landscape and hides the status bar without awaiting the hide.
            DisplayInformation.AutoRotationPreferences = DisplayOrientations.Landscape;
            StatusBar statusBar = StatusBar.GetForCurrentView();
            statusBar.HideAsync();

            // The initial visibility comes from App.NumberOfVideos, while later updates use
            // App.Videos.Count.
            if (App.NumberOfVideos < 1)
                NoVideosTextBlock.Visibility = Visibility.Visible;
        }

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);
            // Clearing the back stack makes this page the root, so Back cannot return to earlier
            // pages.
            Frame.BackStack.Clear();
        }

        private void OnUnloaded(object sender, RoutedEventArgs routedEventArgs)
        {
            Window.Current.VisibilityChanged -= Current_VisibilityChanged;
            var vm = DataContext as ChooseMediaViewModel;
            if (vm != null)
                vm.PropertyChanged -= ViewModelPropertyChanged;
        }

        private void ChooseMediaView_Loaded(object sender, RoutedEventArgs e)
        {
            var vm = DataContext as ChooseMediaViewModel;
            if (vm != null)
                vm.PropertyChanged += ViewModelPropertyChanged;
            Window.Current.VisibilityChanged += Current_VisibilityChanged;
            // The list is refreshed on load only when App.Video is set.
            if (App.Video != null)
                RefreshVideos();
        }

        /// <summary>
        /// This runs on every visibility change, both when the window is hidden and when it is
        /// shown.
        /// </summary>
        private void Current_VisibilityChanged(object sender, VisibilityChangedEventArgs e)
        {
            this.RefreshVideos();
        }

        private void RefreshVideos()
        {
            App.UpdateVideos();

            UpdateVideoUI();
        }

        public void UpdateVideoUI()
        {
            NoVideosTextBlock.Visibility = App.Videos.Count < 1 ? Visibility.Visible : Visibility.Collapsed;
        }

        private async void PreviewButton_Tapped(object sender, TappedRoutedEventArgs e)
        {
            bool loaded = true;
            try
            {
                Button button = sender as Button;

                // A tag that is not a MediaItem makes the tap do nothing; a sender that is not a
                // Button throws, and the catch turns that into the load error.
                Models.MediaItem video = button.Tag as Models.MediaItem;
                if (video != null)
                {
                    video.File = await StorageFile.GetFileFromPathAsync(video.Video.FilePath);
                    VideoProperties vp = await video.File.Properties.GetVideoPropertiesAsync();
                    video.Width = vp.Width;
                    video.Height = vp.Height;

                    // This compares total pixel counts, not width and height separately: with a
                    // 1920x1080 limit (2,073,600 pixels), a 1080x1920 video passes but a 2560x1440
                    // video (3,686,400 pixels) is rejected.
                    if (video.Width * video.Height > App.MaxResolution.Width * App.MaxResolution.Height)
                    {
                        // Failures while loading strings or showing the popup are swallowed, and
                        // the method returns without starting playback.
                        try
                        {
                            ResourceLoader resourceLoader = new ResourceLoader();
                            ShowErrorPopup(resourceLoader.GetString(@"ResolutionNotSupportedMessage_"), resourceLoader.GetString("ResolutionNotSupportedTitle_"));
                        }
                        catch { }
                        return;
                    }

                    // The icon and the player are found by name inside the button's parent grid,
                    // so each item template must contain both in that grid.
                    Grid PreviewGrid = button.Parent as Grid;
                    SymbolIcon playPauseIcon = PreviewGrid.FindName(@"PlayPauseIcon") as SymbolIcon;
                    MediaElement mediaElement = PreviewGrid.FindName(@"VideoThumb") as MediaElement;

                    // A tap on the current preview toggles between pause and play; a tap on
                    // another item first tears the old preview down.
                    if (this._playingThumbnail != null)
                    {
                        if (this._playingThumbnail == mediaElement && this._playingPlayPause.Symbol == Symbol.Pause)
                        {
                            _playingThumbnail.Pause();
                            _playingPlayPause.Symbol = Symbol.Play;
                            return;
                        }

                        if (this._playingThumbnail == mediaElement && this._playingPlayPause.Symbol == Symbol.Play)
                        {
                            _playingThumbnail.Play();
                            _playingPlayPause.Symbol = Symbol.Pause;
                            return;
                        }
                        // This repeats the teardown in _playingThumbnail_MediaEnded: handlers are
                        // detached, playback stops, the stream is disposed and the icon is reset.
                        this._playingThumbnail.MediaFailed -= _playingThumbnail_MediaFailed;
                        this._playingThumbnail.MediaEnded -= _playingThumbnail_MediaEnded;
                        this._playingThumbnail.Stop();
                        this._playingThumbnail.Source = null;
                        this._playingStream?.Dispose();
                        this._playingThumbnail.Visibility = Visibility.Collapsed;
                        this._playingPlayPause.Symbol = Symbol.Play;
                        this._playingThumbnail = null;
                    }

                    this._playingPlayPause = playPauseIcon;
                    // The icon switches to Pause before the stream opens; if OpenAsync throws, the
                    // catch shows the load error.
                    playPauseIcon.Symbol = Symbol.Pause;

                    this._playingThumbnail = mediaElement;
                    this._playingStream = await video.File.OpenAsync(FileAccessMode.Read);
                    this._playingThumbnail.Visibility = Visibility.Visible;

                    this._playingThumbnail.SetSource(this._playingStream, video.File.ContentType);
                    this._playingThumbnail.MediaEnded += _playingThumbnail_MediaEnded;
                    this._playingThumbnail.MediaFailed += _playingThumbnail_MediaFailed;
                }
            }
            catch (Exception)
            {
                loaded = false;
            }

            // Any exception in the flow, such as a missing file or a failed property read,
            // produces the same generic message.
            if (!loaded)
            {
                try
                {
                    ResourceLoader resourceLoader = new ResourceLoader();
                    ShowErrorPopup(resourceLoader.GetString(@"ErrorFailedToLoadVideo"));
                }
                catch { }
            }
        }

        private async void _playingThumbnail_MediaFailed(object sender, ExceptionRoutedEventArgs e)
        {
            // Failures from a MediaElement that is no longer the active preview are ignored.
            if (this._playingThumbnail == sender)
            {
                // The end handler is reused to release the stream and reset the UI before the
                // error is shown.
                _playingThumbnail_MediaEnded(sender, e);
                try
                {
                    ResourceLoader resourceLoader = new ResourceLoader();
                    ShowErrorPopup(resourceLoader.GetString(@"ErrorFailedToLoadVideo"));
                }
                catch { }
            }
        }

        private void _playingThumbnail_MediaEnded(object sender, RoutedEventArgs e)
        {
            // This works on the fields rather than on sender; it is only wired to the active
            // element, so _playingThumbnail is the one that ended.
            this._playingThumbnail.MediaFailed -= _playingThumbnail_MediaFailed;
            this._playingThumbnail.MediaEnded -= _playingThumbnail_MediaEnded;
            this._playingThumbnail.Stop();
            this._playingThumbnail.Source = null;
            this._playingStream?.Dispose();
            this._playingThumbnail.Visibility = Visibility.Collapsed;
            this._playingPlayPause.Symbol = Symbol.Play;
            this._playingThumbnail = null;
        }

        private void ViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Videos changed event
            if (e.PropertyName == "Videos")
                UpdateVideoUI();
        }

        private void ShowErrorPopup(string message, string title = null)
        {
            var content = PopupUtils.CreateErrorPopup(message, title);
            // Closing goes through _messagePopup, which ShowPopup assigns just below.
            content.yesTapped += (_, __) =>
            {
                _messagePopup.IsOpen = false;
            };

            ShowPopup(content);
        }
        private Windows.UI.Xaml.Controls.Primitives.Popup ShowPopup(Windows.UI.Xaml.Controls.Control content)
        {
            // The new popup is stored and also returned.
            return _messagePopup = PopupUtils.CreatePopup(content);
        }
    }
}
