/*
 * Draws a horizontal tick scale with a draggable thumb, mapping a pixel position to a double
 * between MinValue and MaxValue. Dragging, tapping the scale and the two step buttons all turn a
 * position into a clamped value and write CurrentValue. Its change callback moves the thumb and
 * raises ValueChanged, so the thumb follows the value rather than the pointer. SizeChanged caches
 * the canvas width and the thumb half-width, and every conversion uses them. When
 * MinorDivisionsCount is 1, releasing a drag or tapping snaps the value to the nearest major
 * division.
 */
using Windows.Foundation;
using Windows.UI;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Shapes;
using System;
using System.Linq;
using System.Runtime.InteropServices.WindowsRuntime;

namespace VideoCleaner.Controllers
{

    public class DetailSlider : Windows.UI.Xaml.Controls.Control
    {
        /// <summary>
        /// The defaults give a range of -1 to 1, split into 6 major divisions of 4 minor steps
        /// each. Changing any range property redraws the ticks, while CurrentValue only moves the
        /// thumb.
        /// </summary>
        public static readonly DependencyProperty MinValueProperty = DependencyProperty.Register("MinValue", typeof(double), typeof(DetailSlider), new PropertyMetadata(-1d, PropertyChangedCallBack));
        public static readonly DependencyProperty MaxValueProperty = DependencyProperty.Register("MaxValue", typeof(double), typeof(DetailSlider), new PropertyMetadata(1d, PropertyChangedCallBack));
        public static readonly DependencyProperty CurrentValueProperty = DependencyProperty.Register("CurrentValue", typeof(double), typeof(DetailSlider), new PropertyMetadata(0d, CurrentValuePropertyChangedCallBack));
        public static readonly DependencyProperty MajorDivisionsCountProperty = DependencyProperty.Register("MajorDivisionsCount", typeof(double), typeof(DetailSlider), new PropertyMetadata(6d, PropertyChangedCallBack));
        public static readonly DependencyProperty MinorDivisionsCountProperty = DependencyProperty.Register("MinorDivisionsCount", typeof(double), typeof(DetailSlider), new PropertyMetadata(4d, PropertyChangedCallBack));
        public static readonly DependencyProperty ValueFormatProperty = DependencyProperty.Register("ValueFormat", typeof(string), typeof(DetailSlider), new PropertyMetadata("{0:0.00}", PropertyChangedCallBack));

        /// <summary>
        /// Cached pixel width of the scale canvas. It stays zero until the first SizeChanged, and
        /// every position-to-value ratio divides by it.
        /// </summary>
        private double _widthOfCanvas;
        /// <summary>
        /// Half the thumb's width, used so the thumb's centre, not its left edge, sits on the value
        /// position.
        /// </summary>
        private double _sliderThumbHalfWidth;
        /// <summary>
        /// Pixel spacing between adjacent ticks, e.g. 240 px / (6 × 4) = 10 px.
        /// </summary>
        private double _widthOfStep;
        private Canvas _sliderCanvas;
        private Canvas _sliderThumb;
        private TranslateTransform _sliderThumbTransform;
        private Button _stepRightButton;
        private Button _stepLeftButton;

        public DetailSlider()
        {
            this.DefaultStyleKey = typeof(DetailSlider);
            this.SizeChanged += slider_SizeChanged;
        }

        private static void PropertyChangedCallBack(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            DetailSlider slider = (DetailSlider)d;
            slider.RefreshRange();
        }
        private static void CurrentValuePropertyChangedCallBack(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            DetailSlider slider = (DetailSlider)d;

            slider.RefreshThumb();
        }
        public double MinValue
        {
            get { return (double)GetValue(MinValueProperty); }
            set { SetValue(MinValueProperty, value); }
        }
        public double MaxValue
        {
            get { return (double)GetValue(MaxValueProperty); }
            set { SetValue(MaxValueProperty, value); }
        }
        public double CurrentValue
        {
            get { return (double)GetValue(CurrentValueProperty); }
            set { SetValue(CurrentValueProperty, value); }
        }
        public double MajorDivisionsCount
        {
            get { return (double)GetValue(MajorDivisionsCountProperty); }
            set { SetValue(MajorDivisionsCountProperty, value); }
        }
        public double MinorDivisionsCount
        {
            get { return (double)GetValue(MinorDivisionsCountProperty); }
            set { SetValue(MinorDivisionsCountProperty, value); }
        }
        public string ValueFormat
        {
            get { return (string)GetValue(ValueFormatProperty); }
            set { SetValue(ValueFormatProperty, value); }
        }

        public event System.EventHandler ValueChanged;

        protected override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            this._sliderCanvas = (Canvas)this.GetTemplateChild("SliderScale");
            this._sliderCanvas.Tapped += sliderCanvas_Tapped;

            this._sliderThumb = (Canvas)this.GetTemplateChild("SliderThumb");
            this._sliderThumb.RenderTransform = new TranslateTransform();
            this._sliderThumb.ManipulationMode = ManipulationModes.TranslateX;
            this._sliderThumb.ManipulationDelta += sliderThumb_ManipulationDelta; 
            this._sliderThumb.ManipulationCompleted += sliderThumb_ManipulationCompleted; 
            this._sliderThumbTransform = this._sliderThumb.RenderTransform as TranslateTransform;

            _stepLeftButton = (Button)this.GetTemplateChild("StepLeftButton");
            _stepLeftButton.Click += stepLeftButton_Click;
            _stepRightButton = (Button)this.GetTemplateChild("StepRightButton");
            _stepRightButton.Click += stepRightButton_Click;

            this.RefreshRange();
        }

        private void sliderThumb_ManipulationCompleted(object sender, ManipulationCompletedRoutedEventArgs e)
        {
            ThumbToValue();
        }

        private void ThumbToValue()
        {
            // Thumb centre as a fraction of the canvas width, read back from the transform that
            // RefreshThumb last set.
            double thumbPos = (_sliderThumbTransform.X + _sliderThumbHalfWidth)/_widthOfCanvas;
            double value = GetValueByRelativePos(thumbPos);

            // With one minor step per major division, the value snaps to the nearest major tick.
            // Example: a range of -1 to 1 with 6 divisions gives a spacing of 1/3. A value of 0.2
            // first falls at or below a threshold at i = 4 (-1 + 4.5/3 = 0.5), so it becomes -1 +
            // 4/3 ≈ 0.333.
            if (MinorDivisionsCount == 1)
            {
                double disValueDistance = (MaxValue - MinValue) / MajorDivisionsCount;
                for (int i = 0; i <= MajorDivisionsCount; i++)
                {
                    if (value <= MinValue + (0.5 + i) * disValueDistance)
                    {
                        value = MinValue + disValueDistance*i;
                        break;
                    }                    
                }
            }
            // Writing CurrentValue moves the thumb to the snapped spot through its change
            // callback; an unchanged value does not run the callback.
            CurrentValue = value;
        }

        private void RefreshRange()
        {
            if(this._sliderCanvas==null){
                return;
            }

            if (!(this._sliderCanvas.ActualWidth > 0) && !(this._sliderCanvas.ActualHeight > 0))
            {
                return;
            }

            // The ticks are rebuilt from scratch. count + 1 rectangles are placed so both ends get
            // a tick, e.g. 6 × 4 = 24 steps give 25 ticks.
            double count = MajorDivisionsCount * MinorDivisionsCount;
            this._sliderCanvas.Children.Clear();
            this._widthOfStep = _widthOfCanvas / count;
            SolidColorBrush grayBrush = new SolidColorBrush(Colors.Gray);
            SolidColorBrush whiteBrush = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
            for (double i = 0; i <= count; i++)
            {
                // Every MinorDivisionsCount-th tick is major, drawn 16 px tall at top 16, while
                // minor ticks are 11 px tall at top 21, so all ticks end at y = 32. The tick at
                // round(count / 2), index 12 by default, uses the lighter brush.
                bool isMajorDivisionVisible = (i%MinorDivisionsCount == 0);
                bool isMidPoint = (i == Math.Round(count/2));

                var left = Math.Round(_widthOfStep*i) ;
                var rectangle = new Rectangle()
                {
                    IsHitTestVisible = false,
                    Width = 1,
                    Height = isMajorDivisionVisible ? 16 : 11,
                    Fill = isMidPoint ? whiteBrush : grayBrush
                };
                
                Canvas.SetLeft(rectangle, left); 
                Canvas.SetTop(rectangle,isMajorDivisionVisible ? 16 : 21);

                this._sliderCanvas.Children.Add(rectangle);
            }
        }
        
        private void RefreshThumb()
        {
            // ValueChanged is raised even before the template exists; the thumb only moves once
            // its transform has been created.
            var thumbPos = this.GetRelativePosByValue(this.CurrentValue);
            if (ValueChanged != null)
            {
                ValueChanged(this, EventArgs.Empty);
            }
            if (this._sliderThumbTransform != null)
            {
                // Puts the thumb centre on the value's pixel position, e.g. width 300, position
                // 0.5 and half-width 10 give X = 140.
                this._sliderThumbTransform.X = Math.Round(this._widthOfCanvas * thumbPos - this._sliderThumbHalfWidth);
            }
        }

        private double GetValueByRelativePos(double relativePos)
        {
            // Linear map from a fraction to a value, clamped to the range: with a range of -1 to
            // 1, 0.25 gives -0.5 and 1.2 gives 1.
            double relativeValue = relativePos * (MaxValue - MinValue) + MinValue;
            relativeValue = Math.Max(MinValue, relativeValue);
            relativeValue = Math.Min(MaxValue, relativeValue);
            return relativeValue;
        }

        private double GetRelativePosByValue(double value)
        {
            value = Math.Max(this.MinValue, value);
            value = Math.Min(this.MaxValue, value);
            // Inverse of GetValueByRelativePos after clamping. Equal MinValue and MaxValue make
            // this 0/0, which is NaN for doubles.
            var relativeValue = (value - this.MinValue) / (this.MaxValue - this.MinValue);

            return relativeValue;
        }

        private void sliderCanvas_Tapped(object sender, TappedRoutedEventArgs e)
        {
            var thumbPosition = e.GetPosition(this._sliderCanvas);
            var relativePosition = thumbPosition.X/this._widthOfCanvas;
            var value = this.GetValueByRelativePos(relativePosition);

            // Setting the value moves the thumb through the callback. ThumbToValue then reads that
            // thumb position back and snaps it when MinorDivisionsCount is 1.
            this.CurrentValue = value;

            ThumbToValue();
        }

        private void sliderThumb_ManipulationDelta(object sender, ManipulationDeltaRoutedEventArgs e)
        {
            // Adds this frame's horizontal drag to the thumb's current centre. Because the value
            // is clamped, the thumb stops at either end of the scale.
            var currentThumbPosition = this._sliderThumbTransform.X + this._sliderThumbHalfWidth;
            var thumbPosition = currentThumbPosition + e.Delta.Translation.X;
            var relativePosition = thumbPosition/this._widthOfCanvas;
            var value = this.GetValueByRelativePos(relativePosition);

            this.CurrentValue = value;
        }

        private void stepLeftButton_Click(object sender, RoutedEventArgs e)
        {
            var curPos = GetRelativePosByValue(this.CurrentValue);
            // One step is 1 / (major × minor) of the range, e.g. 1/24 by default, which moves a
            // value in the -1 to 1 range by about 0.083. The result is clamped but not snapped.
            curPos -= (1/ (this.MajorDivisionsCount * this.MinorDivisionsCount));
            var curValue = GetValueByRelativePos(curPos);
            this.CurrentValue = curValue;
        }

        private void stepRightButton_Click(object sender, RoutedEventArgs e)
        {
            var curPos = GetRelativePosByValue(this.CurrentValue);
            curPos += (1 / (this.MajorDivisionsCount * this.MinorDivisionsCount));
            var curValue = GetValueByRelativePos(curPos);
            this.CurrentValue = curValue;
        }

        private void slider_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Caches the sizes that all conversions depend on, then redraws the ticks and
            // re-places the thumb for the new width.
            this._widthOfCanvas = this._sliderCanvas.ActualWidth;
            this._sliderThumbHalfWidth = this._sliderThumb.ActualWidth / 2;
            this.RefreshRange();
            this.RefreshThumb();
        }
    }
}
