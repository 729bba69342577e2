/*
 * A list-item control that plays the audio file of the AudioItem it is bound to, using a
 * MediaElement taken from its template. Tapping the template's button flips IsPlaying. Switching
 * it on opens the item's StorageFile for reading and passes the stream to the player. Switching it
 * off calls StopPlaying. Each actual change of IsPlaying raises PlayPauseTapped, so listeners hear
 * stops made in code as well as taps. OnApplyTemplate has to run before a tap or a StopPlaying
 * call, because both use the template parts.
 */
using System;
using Windows.Storage;
using Windows.Storage.Streams;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Navigation;
using Windows.Foundation;
using Windows.Foundation.Collections;
using VideoCleaner.Models;

namespace VideoCleaner.Controllers
{
    public sealed class MusicListItem : Control
    {
        private Button _playPauseButton;
        /// <summary>
        /// Holds the stream opened for the current playback, so that StopPlaying can dispose of it
        /// later.
        /// </summary>
        private IRandomAccessStream _stream;

        public static readonly DependencyProperty IsPlayingProperty = DependencyProperty.Register(
            "IsPlaying", 
            typeof(bool),
            typeof(MusicListItem),
            new PropertyMetadata(false, PlayingChanged));

        /// <summary>
        /// The property metadata calls this only when the value really changes, so setting
        /// IsPlaying to the value it already has raises no PlayPauseTapped.
        /// </summary>
        private static void PlayingChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = d as MusicListItem;
            if (control != null && control.PlayPauseTapped != null)
                control.PlayPauseTapped(control, EventArgs.Empty);
        }

        public event EventHandler PlayPauseTapped;

        public bool IsPlaying 
        {
            get { return (bool)GetValue(IsPlayingProperty); }
            set { SetValue(IsPlayingProperty, value); }
        }

        public MusicListItem()
        {
            this.DefaultStyleKey = typeof(MusicListItem);
        }

        public MediaElement MusicPlayer { get; set; }

        protected override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            _playPauseButton = GetTemplateChild("PlayPause") as Button;
            MusicPlayer = GetTemplateChild("MusicPlayer") as MediaElement;
            _playPauseButton.Tapped += playPauseButton_Tapped;

            updatePlayPauseButtonState();
        }

        async private void playPauseButton_Tapped(object sender, Windows.UI.Xaml.Input.TappedRoutedEventArgs e)
        {
            var item = DataContext as AudioItem;

            // The toggle happens before the branch, because the new value decides whether to start
            // or stop. The event is raised before the file is opened.
            IsPlaying = !IsPlaying;

            if (IsPlaying)
            {
                _stream = await item.StorageFile.OpenAsync(Windows.Storage.FileAccessMode.Read);
                MusicPlayer.SetSource(_stream, item.StorageFile.ContentType);
            }
            else
            {
                StopPlaying();
            }

            updatePlayPauseButtonState();
        }

        private void updatePlayPauseButtonState()
        {
            if (IsPlaying)
            {
                _playPauseButton.FontSize = 22;
                _playPauseButton.Content = "\uE103";
            }
            else
            {
                _playPauseButton.FontSize = 28;
                _playPauseButton.Content = "\uE213";
            }
        }

        public void StopPlaying()
        {
            MusicPlayer.Stop();
            // The player's Source is cleared before the stream is disposed, so the player stops
            // referencing the stream before it is closed.
            MusicPlayer.Source = null;
            if (_stream != null)
            {
                _stream.Dispose();
                _stream = null;
            }
            // When IsPlaying is already false this changes nothing and raises no event.
            IsPlaying = false;

            updatePlayPauseButtonState();
        }
    }
}
