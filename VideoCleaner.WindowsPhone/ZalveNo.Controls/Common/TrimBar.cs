/*
 * A templated control that turns touch on its track into a Progress fraction and drags of its two
 * buttons into TrimStartPercent and TrimEndPercent fractions of its width. Each layout-affecting
 * property change and each resize funnel into UpdateLayoutValues, which converts those fractions
 * into pixel widths and translate offsets for the template parts. Seeking is clamped to the trim
 * window, and the trim edges are clamped to 0..1 and kept MinTrimPercent apart. IsSeeking is true
 * for the length of a tap or a track drag.
 */
using System;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Media;

namespace ZalveNo.Controls.Common
{
    /// <summary>
    /// Seek and trim bar: shows the progress, seeks when the track is tapped or dragged, and with EnableTrim
    /// moves the start and the end of the trim with its two TrimBarButtons (at least MinTrimPercent apart).
    /// </summary>
    [TemplatePart(Name = "Track", Type = typeof(FrameworkElement))]
    [TemplatePart(Name = "TrimmedArea", Type = typeof(FrameworkElement))]
    [TemplatePart(Name = "StartButton", Type = typeof(TrimBarButton))]
    [TemplatePart(Name = "EndButton", Type = typeof(TrimBarButton))]
    public sealed class TrimBar : Windows.UI.Xaml.Controls.Control
    {
        /// <summary>
        /// EnableTrim, both trim edges and Progress share LayoutChanged, so changing any of them
        /// recomputes the pixel layout; MinTrimPercent, IsSeeking and MinTrimLengthText do not.
        /// </summary>
        public static readonly DependencyProperty EnableTrimProperty = DependencyProperty.Register("EnableTrim", typeof(bool), typeof(TrimBar), new PropertyMetadata(false, LayoutChanged));
        public static readonly DependencyProperty TrimStartPercentProperty = DependencyProperty.Register("TrimStartPercent", typeof(double), typeof(TrimBar), new PropertyMetadata(0d, LayoutChanged));
        public static readonly DependencyProperty TrimEndPercentProperty = DependencyProperty.Register("TrimEndPercent", typeof(double), typeof(TrimBar), new PropertyMetadata(1d, LayoutChanged));
        public static readonly DependencyProperty MinTrimPercentProperty = DependencyProperty.Register("MinTrimPercent", typeof(double), typeof(TrimBar), new PropertyMetadata(0d));
        public static readonly DependencyProperty IsSeekingProperty = DependencyProperty.Register("IsSeeking", typeof(bool), typeof(TrimBar), new PropertyMetadata(false));
        public static readonly DependencyProperty ProgressProperty = DependencyProperty.Register("Progress", typeof(double), typeof(TrimBar), new PropertyMetadata(0d, LayoutChanged));
        public static readonly DependencyProperty MinTrimLengthTextProperty = DependencyProperty.Register("MinTrimLengthText", typeof(string), typeof(TrimBar), new PropertyMetadata(""));
        /// <summary>
        /// ProgressWidth and TrimmedWidth are pixel outputs written by UpdateLayoutValues; a value
        /// set from outside is replaced at the next update.
        /// </summary>
        public static readonly DependencyProperty ProgressWidthProperty = DependencyProperty.Register("ProgressWidth", typeof(double), typeof(TrimBar), new PropertyMetadata(0d));
        public static readonly DependencyProperty TrimmedWidthProperty = DependencyProperty.Register("TrimmedWidth", typeof(double), typeof(TrimBar), new PropertyMetadata(0d));

        private FrameworkElement _track;
        private FrameworkElement _trimmedArea;
        private TrimBarButton _startButton;
        private TrimBarButton _endButton;
        /// <summary>
        /// Track x where the current drag began; drag deltas are cumulative, so each step seeks
        /// relative to this point.
        /// </summary>
        private double _seekStart;

        public TrimBar()
        {
            this.DefaultStyleKey = typeof(TrimBar);
            // A resize changes the pixel scale, so the layout is recomputed.
            this.SizeChanged += (s, e) => UpdateLayoutValues();
        }

        public bool EnableTrim
        {
            get { return (bool)GetValue(EnableTrimProperty); }
            set { SetValue(EnableTrimProperty, value); }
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

        public double MinTrimPercent
        {
            get { return (double)GetValue(MinTrimPercentProperty); }
            set { SetValue(MinTrimPercentProperty, value); }
        }

        public bool IsSeeking
        {
            get { return (bool)GetValue(IsSeekingProperty); }
            set { SetValue(IsSeekingProperty, value); }
        }

        /// <summary>
        /// The position, 0 to 1.
        /// </summary>
        public double Progress
        {
            get { return (double)GetValue(ProgressProperty); }
            set { SetValue(ProgressProperty, value); }
        }

        public string MinTrimLengthText
        {
            get { return (string)GetValue(MinTrimLengthTextProperty); }
            set { SetValue(MinTrimLengthTextProperty, value); }
        }

        public double ProgressWidth
        {
            get { return (double)GetValue(ProgressWidthProperty); }
            set { SetValue(ProgressWidthProperty, value); }
        }

        public double TrimmedWidth
        {
            get { return (double)GetValue(TrimmedWidthProperty); }
            set { SetValue(TrimmedWidthProperty, value); }
        }

        protected override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // All four parts are required: each is used below without a null check, and a part of
            // another type makes its cast throw.
            _track = (FrameworkElement)GetTemplateChild("Track");
            _trimmedArea = (FrameworkElement)GetTemplateChild("TrimmedArea");
            _startButton = (TrimBarButton)GetTemplateChild("StartButton");
            _endButton = (TrimBarButton)GetTemplateChild("EndButton");

            _track.ManipulationMode = ManipulationModes.TranslateX;
            _track.Tapped += Track_Tapped;
            _track.ManipulationStarted += Track_ManipulationStarted;
            _track.ManipulationDelta += Track_ManipulationDelta;
            _track.ManipulationCompleted += Track_ManipulationCompleted;

            foreach (var button in new[] { _startButton, _endButton })
            {
                // Each button gets its own TranslateTransform, which UpdateLayoutValues casts and
                // moves; buttons are placed by offset, not by layout.
                button.RenderTransform = new TranslateTransform();
                button.ManipulationMode = ManipulationModes.TranslateX;
                button.ManipulationStarted += Button_ManipulationStarted;
                button.ManipulationDelta += Button_ManipulationDelta;
                button.ManipulationCompleted += Button_ManipulationCompleted;
            }

            _trimmedArea.RenderTransform = new TranslateTransform();

            // Places the parts now, since property changes made before the template existed only
            // updated the widths.
            UpdateLayoutValues();
        }

        private static void LayoutChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((TrimBar)d).UpdateLayoutValues();
        }

        /// <summary>
        /// Example at 300 px wide with Progress 0.5, start 0.2 and end 0.8: ProgressWidth 150,
        /// TrimmedWidth 180, trimmed area shifted 60, start button shifted 60 minus its own width
        /// so its right edge meets the trim start, end button shifted 240 so its left edge meets
        /// the trim end.
        /// </summary>
        private void UpdateLayoutValues()
        {
            var width = ActualWidth;

            ProgressWidth = Progress * width;
            TrimmedWidth = (TrimEndPercent - TrimStartPercent) * width;

            // Before OnApplyTemplate the parts are null, so only the two widths are updated; all
            // four parts are assigned together, so one check covers them.
            if (_startButton == null)
            {
                return;
            }

            ((TranslateTransform)_trimmedArea.RenderTransform).X = TrimStartPercent * width;
            ((TranslateTransform)_startButton.RenderTransform).X = TrimStartPercent * width - _startButton.ActualWidth;
            ((TranslateTransform)_endButton.RenderTransform).X = TrimEndPercent * width;

            var visibility = EnableTrim ? Visibility.Visible : Visibility.Collapsed;
            _startButton.Visibility = visibility;
            _endButton.Visibility = visibility;
        }

        private void Seek(double x)
        {
            // Converts pixels to a fraction and clamps it into the trim window: at 300 px wide
            // with a window of 0.2 to 0.8, x = 30 gives 0.1, which is raised to 0.2.
            Progress = Math.Max(TrimStartPercent, Math.Min(TrimEndPercent, x / ActualWidth));
        }

        private void Track_Tapped(object sender, TappedRoutedEventArgs e)
        {
            // A tap is wrapped in IsSeeking true and false, so it is flagged like a drag.
            IsSeeking = true;
            Seek(e.GetPosition(_track).X);
            IsSeeking = false;
        }

        private void Track_ManipulationStarted(object sender, ManipulationStartedRoutedEventArgs e)
        {
            IsSeeking = true;
            _seekStart = e.Position.X;
            Seek(_seekStart);
        }

        private void Track_ManipulationDelta(object sender, ManipulationDeltaRoutedEventArgs e)
        {
            // The drag's cumulative translation added to its starting x gives the finger's current
            // x on the track.
            Seek(_seekStart + e.Cumulative.Translation.X);
        }

        private void Track_ManipulationCompleted(object sender, ManipulationCompletedRoutedEventArgs e)
        {
            IsSeeking = false;
        }

        /// <summary>
        /// IsPressed stays true on whichever button is dragged until its manipulation completes.
        /// </summary>
        private void Button_ManipulationStarted(object sender, ManipulationStartedRoutedEventArgs e)
        {
            ((TrimBarButton)sender).IsPressed = true;
            // Handled stops the routed event at the button so no ancestor's manipulation handler
            // also reacts.
            e.Handled = true;
        }

        private void Button_ManipulationDelta(object sender, ManipulationDeltaRoutedEventArgs e)
        {
            // Uses the per-event delta, not the cumulative one, converted from pixels to a
            // fraction of the bar.
            var delta = e.Delta.Translation.X / ActualWidth;

            if ((TrimBarButton)sender == _startButton)
            {
                // The start stays between 0 and TrimEndPercent minus MinTrimPercent: with end 0.8,
                // minimum 0.1 and start 0.65, a delta of +0.1 would give 0.75 but is held at 0.7.
                TrimStartPercent = Math.Max(0, Math.Min(TrimEndPercent - MinTrimPercent, TrimStartPercent + delta));
            }
            else
            {
                // Mirror rule for the end: it stays between TrimStartPercent plus MinTrimPercent
                // and 1, and setting it triggers LayoutChanged to move the button.
                TrimEndPercent = Math.Min(1, Math.Max(TrimStartPercent + MinTrimPercent, TrimEndPercent + delta));
            }

            e.Handled = true;
        }

        private void Button_ManipulationCompleted(object sender, ManipulationCompletedRoutedEventArgs e)
        {
            ((TrimBarButton)sender).IsPressed = false;
            e.Handled = true;
        }
    }
}
