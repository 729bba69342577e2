/*
 * A templated control whose appearance follows its dependency properties: HeaderSymbol and Content
 * text, Playing and Enabled. A change to Playing directly rewrites the text, font size and margin
 * of the header TextBlock. A change to Enabled moves the control between the "Enabled" and
 * "Disabled" visual states. OnApplyTemplate looks up the named template parts and then applies the
 * visual state, so an Enabled value set before the template loaded is shown once it loads.
 */
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;

namespace VideoCleaner.Controllers
{
    public class PlayButton : Control
    {
        public string HeaderSymbol
        {
            get { return (string)GetValue(HeaderSymbolProperty); }
            set { SetValue(HeaderSymbolProperty, value); }
        }

        public static readonly DependencyProperty HeaderSymbolProperty = DependencyProperty.Register("HeaderSymbol", typeof(string), typeof(PlayButton), new PropertyMetadata(""));



        public string Content
        {
            get { return (string)GetValue(ContentProperty); }
            set { SetValue(ContentProperty, value); }
        }

        public static readonly DependencyProperty ContentProperty = DependencyProperty.Register("Content", typeof(string), typeof(PlayButton), new PropertyMetadata(""));



        public static readonly DependencyProperty PlayingProperty = DependencyProperty.Register(
            "Playing",
            typeof(bool),
            typeof(PlayButton),
            new PropertyMetadata(false, PlayingChanged));

        /// <summary>
        /// Returns early until the template has provided HeaderSymbolTextBlock. OnApplyTemplate
        /// does not call this again, so the header only follows Playing changes made after the
        /// template is applied.
        /// </summary>
        private static void PlayingChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var ctrl = d as PlayButton;
            var newValue = (bool)e.NewValue;

            if (ctrl == null) return;
            if (ctrl.HeaderSymbolTextBlock == null) return;

            // True selects the smaller symbol at size 30 with no margin. False selects a size of
            // 46 with a margin of -12 left and -4 top.
            ctrl.HeaderSymbolTextBlock.Text = newValue ? "\uE103" : "\uE213";
            ctrl.HeaderSymbolTextBlock.FontSize = newValue ? 30 : 46;
            ctrl.HeaderSymbolTextBlock.Margin = newValue ? new Thickness(0, 0, 0, 0) : new Thickness(-12, -4, 0, 0);
        }

        public bool Playing
        {
            get { return (bool)GetValue(PlayingProperty); }
            set 
            { 
                SetValue(PlayingProperty, value);
                // UpdateStates reads only Enabled, so this call refreshes the Enabled/Disabled
                // state and leaves the playing look to PlayingChanged.
                UpdateStates(false);
            }
        }


        public static readonly DependencyProperty EnabledProperty = DependencyProperty.Register(
            "Enabled",
            typeof(bool),
            typeof(PlayButton),
            new PropertyMetadata(false, PropertyChangedCallback));

        /// <summary>
        /// Runs only when Enabled actually changes. The Enabled setter also calls UpdateStates, so
        /// a change goes to the same visual state twice.
        /// </summary>
        private static void PropertyChangedCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            PlayButton control = (PlayButton)dependencyObject;
            control.UpdateStates(false);
        }

        public bool Enabled
        {
            get { return (bool)GetValue(EnabledProperty); }
            set 
            {
                SetValue(EnabledProperty, value);
                UpdateStates(false);
            }
        }

        private TextBlock ContentTextBlock { get; set; }
        protected TextBlock HeaderSymbolTextBlock { get; set; }

        public PlayButton()
        {
            this.DefaultStyleKey = typeof(PlayButton);
        }

        protected override void OnApplyTemplate()
        {
            ContentTextBlock = GetTemplateChild("ContentTextBlock") as TextBlock;
            HeaderSymbolTextBlock = GetTemplateChild("HeaderSymbolTextBlock") as TextBlock;
            // Applies the current Enabled state now that the template exists, without transitions,
            // so the control starts in that state instead of animating into it.
            UpdateStates(false);

            base.OnApplyTemplate();
        }

        /// <summary>
        /// Maps Enabled alone to a visual state. Derived classes can override this to handle
        /// further states.
        /// </summary>
        protected virtual void UpdateStates(bool useTransitions)
        {
            VisualStateManager.GoToState(this, Enabled ? "Enabled" : "Disabled", useTransitions);
        }
    }
}
