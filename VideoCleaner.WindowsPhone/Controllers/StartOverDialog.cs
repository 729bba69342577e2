/*
 * Asks the user to confirm starting over, using localized message and button texts and a grid
 * sized to the window bounds read when the template is applied. Taps on the two buttons raise
 * yesTapped and cancelTapped. The header part is looked up but given no text, so it shows whatever
 * the template declares.
 */
using System;
using System.Text;
using Windows.ApplicationModel.Resources;
using Windows.Foundation;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Input;

namespace VideoCleaner.Controllers
{
    public class StartOverDialog : Windows.UI.Xaml.Controls.Control
    {
        private Windows.UI.Xaml.Controls.TextBlock _header;
        private Windows.UI.Xaml.Controls.TextBlock _content;
        private Windows.UI.Xaml.Controls.Button _yes;
        private Windows.UI.Xaml.Controls.Button _cancel;
        private Windows.UI.Xaml.Controls.Grid _messageGrid;

        public event EventHandler yesTapped;
        public event EventHandler cancelTapped;

        public StartOverDialog()
        {
            this.DefaultStyleKey = typeof(StartOverDialog);
        }

        protected override void OnApplyTemplate()
        {
            _header = (Windows.UI.Xaml.Controls.TextBlock)this.GetTemplateChild("Header");
            _content = (Windows.UI.Xaml.Controls.TextBlock)this.GetTemplateChild("Content");
            _yes = (Windows.UI.Xaml.Controls.Button)this.GetTemplateChild("Yes");
            _cancel = (Windows.UI.Xaml.Controls.Button)this.GetTemplateChild("Cancel");
            _messageGrid = (Windows.UI.Xaml.Controls.Grid)this.GetTemplateChild("Grid");

            // All texts come from resources each time the template is applied, and there are no
            // properties to override them.
            var resourceLoader = new ResourceLoader();
            _content.Text = resourceLoader.GetString("EditMediaStartOver");
            _yes.Content = resourceLoader.GetString("EditMediaStartOverOk");
            _cancel.Content = resourceLoader.GetString("EditMediaSaveCompletedCancel");

            Rect windowBounds = Windows.UI.Xaml.Window.Current.Bounds;
            _messageGrid.Width = windowBounds.Width;
            _messageGrid.Height = windowBounds.Height;

            // The handlers are attached in OnApplyTemplate, so no event can fire until the
            // template parts exist.
            _yes.Tapped += YesOnTapped;
            _cancel.Tapped += CancelOnTapped;

            base.OnApplyTemplate();
        }

        /// <summary>
        /// Each handler raises its event only when there is a subscriber, passing this dialog and
        /// empty args.
        /// </summary>
        private void CancelOnTapped(object sender, TappedRoutedEventArgs tappedRoutedEventArgs)
        {
            if(cancelTapped != null)
            {
                cancelTapped(this, EventArgs.Empty);
            }
        }
    
        private void YesOnTapped(object sender, TappedRoutedEventArgs e)
        {
            if(yesTapped != null)
            {
                yesTapped(this, EventArgs.Empty);
            }
        }
    }
}
