using Windows.Foundation;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Media;

namespace ZalveNo.Controls.Common
{
    /// <summary>
    /// Button control used on the trim bar, switching between pressed and default visual states.
    /// </summary>
    public sealed class TrimBarButton : Windows.UI.Xaml.Controls.Control
    {
        
        /// <summary>
        /// Gets or sets a brush to use for the outline of the path.
        /// </summary>
        public Brush Stroke
        {
            get { return (Brush)GetValue(StrokeProperty); }
            set { SetValue(StrokeProperty, value); }
        }

        /// <summary>
        /// Identifies the <see cref="Stroke"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty StrokeProperty =
            DependencyProperty.Register("Stroke", typeof(Brush), typeof(TrimBarButton), new PropertyMetadata(null));


        /// <summary>
        /// Gets or sets a value that represents the width of the path.
        /// </summary>
        public double StrokeThickness
        {
            get { return (double)GetValue(StrokeThicknessProperty); }
            set { SetValue(StrokeThicknessProperty, value); }
        }

        /// <summary>
        /// Identifies the <see cref="StrokeThickness"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty StrokeThicknessProperty =
            DependencyProperty.Register("StrokeThickness", typeof(double), typeof(TrimBarButton), new PropertyMetadata(0.0d));


        /// <summary>
        /// Gets or sets a brush to use for the inner region of the path.
        /// </summary>
        public Brush Fill
        {
            get { return (Brush)GetValue(FillProperty); }
            set { SetValue(FillProperty, value); }
        }

        /// <summary>
        /// Identifies the <see cref="Fill"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty FillProperty =
            DependencyProperty.Register("Fill", typeof(Brush), typeof(TrimBarButton), new PropertyMetadata(null));


        /// <summary>
        /// Gets or sets whether the button is pressed.
        /// </summary>
        public bool IsPressed
        {
            get { return (bool)GetValue(IsPressedProperty); }
            set { SetValue(IsPressedProperty, value); }
        }

        /// <summary>
        /// Identifies the <see cref="IsPressed"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsPressedProperty =
            DependencyProperty.Register("IsPressed", typeof(bool), typeof(TrimBarButton), new PropertyMetadata(false, (d, e) => ((TrimBarButton)d).UpdateState()));


        /// <summary>
        /// Initializes a new instance of the <see cref="TrimBarButton"/> class.
        /// </summary>
        public TrimBarButton()
        {
            // This makes the platform look up the default style keyed by this type. Without it no
            // template is applied, and the visual states never exist.
            this.DefaultStyleKey = typeof(TrimBarButton);
        }

        /// <summary>
        /// Invoked whenever application code or internal processes (such as a rebuilding layout pass) apply the template.
        /// Updates the visual state once the template is in place.
        /// </summary>
        protected override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // IsPressed changes can arrive before the template exists, when no states can be
            // found. The change callback also never runs for the default false. So the current
            // state is applied here once the template is in place.
            UpdateState();
        }

        /// <summary>
        /// Changes the visual state of the button, depending on whether it is pressed or not.
        /// </summary>
        private void UpdateState()
        {
            var state = IsPressed ? "pressed" : "default";
            // The state names must match the VisualState names in the control template. If no such
            // state exists yet, GoToState returns false and the visual does not change. Passing
            // true plays any defined transitions.
            VisualStateManager.GoToState(this, state, true);
        }
    }
}
