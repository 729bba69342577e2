/*
 * Plays a video through a preview panel and keeps bindable dependency properties (position,
 * length, progress, trim percentages and their texts) in step with it. Setting StorageFile or
 * applying the template calls LoadVideo, which opens the file through the preview service and, on
 * the first load of a file only, reads its size and length, sets the in and out points and fits
 * the frame sizes. While playing, a 100 ms timer copies the panel's position into Position,
 * Progress and PositionText. While IsSeeking is set, Progress flows the other way and moves the
 * panel. The trim percentages become in and out points on the service.
 */
using System;
using System.Windows.Input;
using RenderEngine;
using VideoCleaner.Analytics;
using VideoCleaner.Services;
using Windows.ApplicationModel.Resources;
using Windows.Foundation;
using Windows.Storage;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using ZalveNo.Controls.Common;
using Size = RenderEngine.Media.Size;

namespace VideoCleaner.Controllers
{
    /// <summary>
    /// The preview player of the edit screen: plays the video in its CleanerPreviewPanel (through its PreviewService),
    /// seeks and trims with its TrimBar, and gives the on-screen sizes of the 16:9, 9:16 and square frames.
    /// </summary>
    [TemplatePart(Name = "VideoPreviewPanel", Type = typeof(CleanerPreviewPanel))]
    [TemplatePart(Name = "TrimBar", Type = typeof(TrimBar))]
    public sealed class VideoPlayer : Control
    {
        /// <summary>
        /// Derived in TrimChanged: true when either trim edge has left its default of 0 or 1.
        /// </summary>
        public static readonly DependencyProperty TrimmedProperty = DependencyProperty.Register("Trimmed", typeof(bool), typeof(VideoPlayer), new PropertyMetadata(false));
        /// <summary>
        /// StorageFileChanged clears _loaded so that the new file's size and length are read.
        /// </summary>
        public static readonly DependencyProperty StorageFileProperty = DependencyProperty.Register("StorageFile", typeof(StorageFile), typeof(VideoPlayer), new PropertyMetadata(null, StorageFileChanged));
        public static readonly DependencyProperty PositionProperty = DependencyProperty.Register("Position", typeof(TimeSpan), typeof(VideoPlayer), new PropertyMetadata(TimeSpan.Zero));
        public static readonly DependencyProperty LengthProperty = DependencyProperty.Register("Length", typeof(TimeSpan), typeof(VideoPlayer), new PropertyMetadata(TimeSpan.Zero));
        public static readonly DependencyProperty IsLoadingProperty = DependencyProperty.Register("IsLoading", typeof(bool), typeof(VideoPlayer), new PropertyMetadata(false));
        public static readonly DependencyProperty LengthTextProperty = DependencyProperty.Register("LengthText", typeof(string), typeof(VideoPlayer), new PropertyMetadata(""));
        public static readonly DependencyProperty ProgressPercentageProperty = DependencyProperty.Register("ProgressPercentage", typeof(double), typeof(VideoPlayer), new PropertyMetadata(0d));
        /// <summary>
        /// ProgressChanged acts only while IsSeeking; at other times UpdatePosition writes Progress
        /// as an output.
        /// </summary>
        public static readonly DependencyProperty ProgressProperty = DependencyProperty.Register("Progress", typeof(double), typeof(VideoPlayer), new PropertyMetadata(0d, ProgressChanged));
        public static readonly DependencyProperty IsPlayingProperty = DependencyProperty.Register("IsPlaying", typeof(bool), typeof(VideoPlayer), new PropertyMetadata(false));
        public static readonly DependencyProperty PositionTextProperty = DependencyProperty.Register("PositionText", typeof(string), typeof(VideoPlayer), new PropertyMetadata(""));
        /// <summary>
        /// Start 0 and end 1 span the whole video. Both share TrimChanged, which tells them apart
        /// by e.Property.
        /// </summary>
        public static readonly DependencyProperty TrimStartPercentProperty = DependencyProperty.Register("TrimStartPercent", typeof(double), typeof(VideoPlayer), new PropertyMetadata(0d, TrimChanged));
        public static readonly DependencyProperty TrimEndPercentProperty = DependencyProperty.Register("TrimEndPercent", typeof(double), typeof(VideoPlayer), new PropertyMetadata(1d, TrimChanged));
        /// <summary>
        /// While true, UpdatePosition leaves Progress alone, so timer ticks don't overwrite the
        /// value being dragged.
        /// </summary>
        public static readonly DependencyProperty IsSeekingProperty = DependencyProperty.Register("IsSeeking", typeof(bool), typeof(VideoPlayer), new PropertyMetadata(false));

        /// <summary>
        /// Polls about ten times a second; only Play starts it.
        /// </summary>
        private readonly DispatcherTimer _timer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(100) };
        private TrimBar _trimBar;
        /// <summary>
        /// Set once the current file's length and sizes are read. UpdateMediaSource reloads without
        /// clearing it, so in and out points and the aspect are kept.
        /// </summary>
        private bool _loaded;
        /// <summary>
        /// Zero until a video is loaded, which makes UpdateSizes return early.
        /// </summary>
        private int _videoWidth;
        private int _videoHeight;

        public VideoPlayer()
        {
            DefaultStyleKey = typeof(VideoPlayer);
            // Created before the template exists; its Panel is given in OnApplyTemplate.
            PreviewService = new StreamingPreviewService();
            _timer.Tick += Timer_Tick;
            SizeChanged += VideoPlayer_SizeChanged;
        }

        public bool Trimmed
        {
            get { return (bool)GetValue(TrimmedProperty); }
            set { SetValue(TrimmedProperty, value); }
        }

        /// <summary>
        /// The video; setting it loads it into the preview.
        /// </summary>
        public StorageFile StorageFile
        {
            get { return (StorageFile)GetValue(StorageFileProperty); }
            set { SetValue(StorageFileProperty, value); }
        }

        public TimeSpan Position
        {
            get { return (TimeSpan)GetValue(PositionProperty); }
            set { SetValue(PositionProperty, value); }
        }

        public TimeSpan Length
        {
            get { return (TimeSpan)GetValue(LengthProperty); }
            set { SetValue(LengthProperty, value); }
        }

        public bool IsLoading
        {
            get { return (bool)GetValue(IsLoadingProperty); }
            set { SetValue(IsLoadingProperty, value); }
        }

        public string LengthText
        {
            get { return (string)GetValue(LengthTextProperty); }
            set { SetValue(LengthTextProperty, value); }
        }

        public double ProgressPercentage
        {
            get { return (double)GetValue(ProgressPercentageProperty); }
            set { SetValue(ProgressPercentageProperty, value); }
        }

        /// <summary>
        /// The position as a part (0 to 1) of the whole video; set by the TrimBar while seeking.
        /// </summary>
        public double Progress
        {
            get { return (double)GetValue(ProgressProperty); }
            set { SetValue(ProgressProperty, value); }
        }

        public bool IsPlaying
        {
            get { return (bool)GetValue(IsPlayingProperty); }
            set { SetValue(IsPlayingProperty, value); }
        }

        public string PositionText
        {
            get { return (string)GetValue(PositionTextProperty); }
            set { SetValue(PositionTextProperty, value); }
        }

        public double TrimStartPercent
        {
            get { return (double)GetValue(TrimStartPercentProperty); }
            set { SetValue(TrimStartPercentProperty, value); }
        }

        public double TrimEndPercent
        {
            get { return (double)GetValue(TrimEndPercentProperty); }
            set { SetValue(TrimEndPercentProperty, value); }
        }

        public bool IsSeeking
        {
            get { return (bool)GetValue(IsSeekingProperty); }
            set { SetValue(IsSeekingProperty, value); }
        }

        public CleanerPreviewPanel VideoPreviewPanel { get; set; }

        public StreamingPreviewService PreviewService { get; set; }

        /// <summary>
        /// Where the whole video is shown in the player.
        /// </summary>
        public Rect VideoElementRect { get; set; }

        public Size LandScapeResolution { get; set; }

        public Size SquareResolution { get; set; }

        public Size PortraitResolution { get; set; }

        /// <summary>
        /// The on-screen size of the whole video.
        /// </summary>
        public Size SelectedSize { get; set; }

        /// <summary>
        /// Executed with the message when the video can't be loaded.
        /// </summary>
        public ICommand ErrorCommand { get; set; }

        protected override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // If the template lacks this part, the cast yields null, and Play, Pause, Stop and
            // LoadVideo then return early.
            VideoPreviewPanel = (CleanerPreviewPanel)GetTemplateChild("VideoPreviewPanel");
            PreviewService.Panel = VideoPreviewPanel;
            _trimBar = (TrimBar)GetTemplateChild("TrimBar");

            // Covers a StorageFile set before the template: its StorageFileChanged load returned
            // early because the panel was still null.
            LoadVideo();
        }

        public void Play()
        {
            // Play does nothing until OpenAsync has finished.
            if (VideoPreviewPanel == null || IsLoading)
            {
                return;
            }

            VideoPreviewPanel.Play();
            IsPlaying = true;
            _timer.Start();
        }

        public void Pause()
        {
            if (VideoPreviewPanel == null)
            {
                return;
            }

            VideoPreviewPanel.Pause();
            IsPlaying = false;
            _timer.Stop();
            // The timer has stopped, so the position is read once more here.
            UpdatePosition();
        }

        public void Stop()
        {
            if (VideoPreviewPanel == null)
            {
                return;
            }

            VideoPreviewPanel.Stop();
            IsPlaying = false;
            _timer.Stop();
            UpdatePosition();
        }

        /// <summary>
        /// Shows the trim handles on the TrimBar.
        /// </summary>
        public void Trim()
        {
            Pause();
            // One second as a part of the length: a 20 s video gives 10,000,000 / 200,000,000 =
            // 0.05 ticks ratio. A zero length gives 0 instead of dividing by zero.
            _trimBar.MinTrimPercent = Length.Ticks == 0 ? 0 : (double)TimeSpan.FromSeconds(1).Ticks / Length.Ticks;
            _trimBar.MinTrimLengthText = Format(TimeSpan.FromSeconds(1));
            _trimBar.EnableTrim = true;
        }

        /// <summary>
        /// Hides the trim handles.
        /// </summary>
        public void HideTrim()
        {
            // Returns when the handles aren't shown, so a trim is logged only when the handles
            // actually close.
            if (_trimBar == null || !_trimBar.EnableTrim)
            {
                return;
            }

            _trimBar.EnableTrim = false;
            // The out point is logged only when the end handle has moved off 1; otherwise 0 is
            // logged.
            AnalyticsLogic.LogTrim(PreviewService.GetVideoInPoint().TotalSeconds, TrimEndPercent < 1 ? PreviewService.GetVideoOutPoint().TotalSeconds : 0);
        }

        public void ResetTrim()
        {
            // Each value that actually changes runs TrimChanged, moving the in point back to zero
            // and the out point back to Length.
            TrimStartPercent = 0;
            TrimEndPercent = 1;
        }

        /// <summary>
        /// Loads the video again (after a render), keeping the edits.
        /// </summary>
        public void UpdateMediaSource()
        {
            // _loaded stays true, so only the position is refreshed; size, length and in and out
            // points are kept.
            LoadVideo();
        }

        private static void StorageFileChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var player = (VideoPlayer)d;
            // With _loaded cleared, the next load reads the new file's size and length and resets
            // its in and out points.
            player._loaded = false;
            player.LoadVideo();
        }

        private async void LoadVideo()
        {
            // Either one may arrive first. OnApplyTemplate and StorageFileChanged both call this
            // method, so the later call does the load.
            if (VideoPreviewPanel == null || StorageFile == null)
            {
                return;
            }

            IsLoading = true;

            try
            {
                var properties = await PreviewService.OpenAsync(StorageFile);

                // Only the first open of a file sets these. Later reloads keep the current trim
                // and aspect.
                if (!_loaded)
                {
                    _videoWidth = properties.Width;
                    _videoHeight = properties.Height;
                    // Duration is taken as ticks.
                    Length = TimeSpan.FromTicks(properties.Duration);
                    LengthText = Format(Length);
                    // The whole video, matching the trim defaults of 0 and 1.
                    PreviewService.SetVideoInPoint(TimeSpan.Zero);
                    PreviewService.SetVideoOutPoint(Length);
                    // Needs _videoWidth and _videoHeight set just above, or it returns early.
                    UpdateSizes();
                    // Runs after UpdateSizes has given the service its OriginalResolution.
                    PreviewService.ResetAspect();
                    _loaded = true;
                }

                UpdatePosition();
            }
            catch (Exception ex)
            {
                // The failure is logged and reported through ErrorCommand. Because the exception
                // is caught, IsLoading is still cleared below.
                AnalyticsLogic.LogError("Edit Media", ex);

                if (ErrorCommand != null)
                {
                    ErrorCommand.Execute(new ResourceLoader().GetString("ErrorFailedToLoadVideo"));
                }
            }

            IsLoading = false;
        }

        private void VideoPlayer_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Read before UpdateSizes replaces SelectedSize: true when the preview currently shows
            // the whole-video frame. Only then is the aspect reset to the new size; any other
            // frame is left as it is.
            var whole = PreviewService.Resolution().Equals(SelectedSize);

            UpdateSizes();

            if (whole && _loaded)
            {
                PreviewService.ResetAspect();
            }
        }

        /// <summary>
        /// Fits the video and the 16:9, 9:16 and square frames into the player.
        /// </summary>
        private void UpdateSizes()
        {
            // Waits until the video size is known and the control has been laid out. This also
            // keeps Fit from dividing by a zero video width.
            if (_videoWidth == 0 || ActualWidth == 0 || ActualHeight == 0)
            {
                return;
            }

            SelectedSize = Fit(_videoWidth, _videoHeight);
            LandScapeResolution = Fit(16, 9);
            PortraitResolution = Fit(9, 16);
            SquareResolution = Fit(1, 1);
            // Centres the frame. Example: a 400x300 control with a 1920x1080 video fits to
            // 400x225, placed at (0, 37.5).
            VideoElementRect = new Rect((ActualWidth - SelectedSize.Width) / 2, (ActualHeight - SelectedSize.Height) / 2, SelectedSize.Width, SelectedSize.Height);
            PreviewService.OriginalResolution = SelectedSize;
        }

        private Size Fit(double width, double height)
        {
            // The largest scale at which both sides fit, rounded to whole pixels. Fit(1, 1) in a
            // 400x300 control gives 300x300.
            var scale = Math.Min(ActualWidth / width, ActualHeight / height);
            return new Size { Width = (uint)Math.Round(width * scale), Height = (uint)Math.Round(height * scale) };
        }

        private void Timer_Tick(object sender, object e)
        {
            UpdatePosition();

            // Once the panel pauses by itself, IsPlaying and the timer follow it.
            if (VideoPreviewPanel.IsPaused)
            {
                IsPlaying = false;
                _timer.Stop();
            }
        }

        private void UpdatePosition()
        {
            // Every caller has either checked VideoPreviewPanel or runs from the timer, which only
            // Play starts.
            Position = VideoPreviewPanel.Position;
            PositionText = Format(Position);

            // The Length check avoids dividing by zero. Example: 30 s into 2 minutes gives 0.25
            // and 25.
            if (!IsSeeking && Length.Ticks > 0)
            {
                Progress = (double)Position.Ticks / Length.Ticks;
                ProgressPercentage = Progress * 100;
            }
        }

        private static void ProgressChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var player = (VideoPlayer)d;
            // Writes from UpdatePosition also land here. This check keeps them from seeking the
            // panel to the position that was just read from it.
            if (!player.IsSeeking || player.VideoPreviewPanel == null)
            {
                return;
            }

            // Example: Progress 0.25 of a 2-minute video seeks to 30 s.
            var position = TimeSpan.FromTicks((long)(player.Length.Ticks * player.Progress));
            player.VideoPreviewPanel.Seek(position);
            player.ProgressPercentage = player.Progress * 100;
            player.Position = position;
            player.PositionText = Format(position);
        }

        private static void TrimChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var player = (VideoPlayer)d;
            // A trim percentage of Length. Example: 0.1 of 50 s gives 5 s.
            var position = TimeSpan.FromTicks((long)(player.Length.Ticks * (double)e.NewValue));

            if (e.Property == TrimStartPercentProperty)
            {
                player.PreviewService.SetVideoInPoint(position);
            }
            else
            {
                player.PreviewService.SetVideoOutPoint(position);
            }

            player.Trimmed = player.TrimStartPercent > 0 || player.TrimEndPercent < 1;

            // Seeks to the edge being moved, so the preview shows the frame at that edge.
            if (player.VideoPreviewPanel != null)
            {
                player.VideoPreviewPanel.Seek(position);
                player.UpdatePosition();
            }
        }

        private static string Format(TimeSpan time)
        {
            // Gives whole minutes and two-digit seconds, with no hours: 125 s shows as "2:05" and
            // 75 minutes as "75:00".
            return string.Format("{0}:{1:00}", (int)time.TotalMinutes, time.Seconds);
        }
    }
}
