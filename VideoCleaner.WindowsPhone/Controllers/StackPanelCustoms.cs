/*
 * Two templated controls that switch between the Enabled and Disabled visual states of the
 * StatusState group, following a bool Enabled property. BoxButton also carries three display
 * strings and looks up three text parts, while IconButton carries an image for each state. Both
 * apply the state when their template is applied and again whenever Enabled changes.
 */
using Windows.Foundation;
using Windows.UI;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Media.Animation;
using System;
using System.Runtime.InteropServices.WindowsRuntime;

namespace VideoCleaner.Controllers
{
    [Windows.UI.Xaml.TemplatePart(Name = "HeaderTextBlock", Type = typeof(Windows.UI.Xaml.Controls.TextBlock))]
    [Windows.UI.Xaml.TemplatePart(Name = "HeaderSymbolTextBlock", Type = typeof(Windows.UI.Xaml.Controls.TextBlock))]
    [Windows.UI.Xaml.TemplatePart(Name = "ContentTextBlock", Type = typeof(Windows.UI.Xaml.Controls.TextBlock))]
    [Windows.UI.Xaml.TemplateVisualState(Name = "Disabled", GroupName = "StatusState")]
    [Windows.UI.Xaml.TemplateVisualState(Name = "Enabled", GroupName = "StatusState")]
    public class BoxButton : Windows.UI.Xaml.Controls.Control
    {
        /// <summary>
        /// The string properties default to empty text and have no change callback, so changing
        /// them runs no code in this class.
        /// </summary>
        public static readonly DependencyProperty HeaderProperty = DependencyProperty.Register("Header", typeof(string), typeof(BoxButton), new PropertyMetadata(""));
        public static readonly DependencyProperty HeaderSymbolProperty = DependencyProperty.Register("HeaderSymbol", typeof(string), typeof(BoxButton), new PropertyMetadata(""));
        public static readonly DependencyProperty ContentProperty = DependencyProperty.Register("Content", typeof(string), typeof(BoxButton), new PropertyMetadata(""));
        /// <summary>
        /// Enabled defaults to false, so the Disabled state is chosen until it is set.
        /// </summary>
        public static readonly DependencyProperty EnabledProperty = DependencyProperty.Register("Enabled", typeof(bool), typeof(BoxButton), new PropertyMetadata(false, PropertyChangedCallback));

        public String Header
        {
            get { return (String)GetValue(HeaderProperty); }
            set { SetValue(HeaderProperty, value); }
        }
        public String HeaderSymbol
        {
            get { return (String)GetValue(HeaderSymbolProperty); }
            set { SetValue(HeaderSymbolProperty, value); }
        }
        public String Content
        {
            get { return (String)GetValue(ContentProperty); }
            set { SetValue(ContentProperty, value); }
        }

        /// <summary>
        /// Runs whenever Enabled changes value by any route, including bindings and SetValue, and
        /// switches state without transitions.
        /// </summary>
        private static void PropertyChangedCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            BoxButton box = (BoxButton) dependencyObject;
            box.UpdateStates(false);
        }

        public bool Enabled
        {
            get {  return (bool)GetValue(EnabledProperty); }
            // Setting Enabled through this property runs UpdateStates twice: once from the change
            // callback inside SetValue and once here. The second call also runs when the value is
            // unchanged and the callback is skipped.
            set
            {
                SetValue(EnabledProperty, value);
                UpdateStates(false);
            } 
        }

        /// <summary>
        /// These are filled with as-casts, so a template that lacks one of these parts leaves it
        /// null rather than throwing.
        /// </summary>
        protected TextBlock HeaderTextBlock { get; set; }
        private TextBlock ContentTextBlock { get; set; }
        protected TextBlock HeaderSymbolTextBlock { get; set; }

        public BoxButton()
        {
            DefaultStyleKey = typeof(BoxButton);
        }

        protected override void OnApplyTemplate()
        {
            HeaderTextBlock = GetTemplateChild("HeaderTextBlock") as TextBlock;
            ContentTextBlock = GetTemplateChild("ContentTextBlock") as TextBlock;
            HeaderSymbolTextBlock = GetTemplateChild("HeaderSymbolTextBlock") as TextBlock;
            // Applies the current Enabled state to the new template before calling the base
            // implementation.
            UpdateStates(false);
 	        base.OnApplyTemplate();
        }

        /// <summary>
        /// Virtual so a derived control can choose other states; every call in this class passes
        /// false for transitions.
        /// </summary>
        protected virtual void UpdateStates(bool useTransitions)
        {
            VisualStateManager.GoToState(this, Enabled ? "Enabled" : "Disabled", useTransitions);
        }
    }

    [Windows.UI.Xaml.TemplateVisualState(Name = "Enabled", GroupName = "StatusState")]
    [Windows.UI.Xaml.TemplateVisualState(Name = "Disabled", GroupName = "StatusState")]
    public class IconButton : Windows.UI.Xaml.Controls.Control
    {
        /// <summary>
        /// Enabled defaults to false, and the two image properties default to null.
        /// </summary>
        public static readonly DependencyProperty EnabledProperty = DependencyProperty.Register("Enabled", typeof(bool), typeof(IconButton), new PropertyMetadata(false, EnabledChanged));
        public static readonly DependencyProperty EnabledImageProperty = DependencyProperty.Register("EnabledImage", typeof(ImageSource), typeof(IconButton), new PropertyMetadata(null));
        public static readonly DependencyProperty DisabledImageProperty = DependencyProperty.Register("DisabledImage", typeof(ImageSource), typeof(IconButton), new PropertyMetadata(null));

        /// <summary>
        /// Unlike BoxButton, a changed Enabled value here moves to the new state with transitions.
        /// </summary>
        private static void EnabledChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            IconButton button = (IconButton)d;
            button.UpdateStates(true);
        }

        public bool Enabled
        {
            get { return (bool) GetValue(EnabledProperty); }
            // The callback inside SetValue goes to the state with transitions, and this call then
            // repeats it without them.
            set
            {
                SetValue(EnabledProperty, value);               
                UpdateStates(false);
            }
        }

        public ImageSource EnabledImage
        {
            get { return (ImageSource)GetValue(EnabledImageProperty); }
            set { SetValue(EnabledImageProperty, value); }
        }

        public ImageSource DisabledImage
        {
            get { return (ImageSource)GetValue(DisabledImageProperty); }
            set { SetValue(DisabledImageProperty, value); }
        }

        public IconButton()
        {
            DefaultStyleKey = typeof(IconButton);
        }

        protected override void OnApplyTemplate()
        {
            UpdateStates(false);
            base.OnApplyTemplate();
        }

        protected void UpdateStates(bool useTransitions)
        {
            VisualStateManager.GoToState(this, Enabled ? "Enabled" : "Disabled", useTransitions);
        }
    }
}
