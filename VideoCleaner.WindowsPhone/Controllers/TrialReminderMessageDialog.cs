/*
 * Shows a trial reminder with localized header, message, buy and cancel texts, and turns taps on
 * the two buttons into BuyTapped and CancelTapped. All setup happens in OnApplyTemplate. The parts
 * are looked up by name and filled from resources, the grid is stretched to the window bounds read
 * at that moment, and then the tap handlers are attached.
 */
using System;
using System.Text;
using Windows.ApplicationModel.Resources;
using Windows.Foundation;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;

namespace VideoCleaner.Controllers
{
    public class TrialReminderMessageDialog : Control
    {
        public event EventHandler CancelTapped;
        public event EventHandler BuyTapped;

        private Windows.UI.Xaml.Controls.TextBlock _header = null;
        private Windows.UI.Xaml.Controls.TextBlock _content = null;
        private Windows.UI.Xaml.Controls.Button _buy = null;
        private Windows.UI.Xaml.Controls.Button _cancel = null;
        private Windows.UI.Xaml.Controls.Grid _trialGrid = null;
       
        public TrialReminderMessageDialog()
        {
            this.DefaultStyleKey = typeof(TrialReminderMessageDialog);
        }

        protected override void OnApplyTemplate()
        {
            // The casts assume the template gives these names to parts of these types. A part of
            // another type throws InvalidCastException here, and a missing part stays null and
            // fails when its text is set.
            _header = (Windows.UI.Xaml.Controls.TextBlock)this.GetTemplateChild("Header");
            _content = (Windows.UI.Xaml.Controls.TextBlock)this.GetTemplateChild("Content");
            _buy = (Windows.UI.Xaml.Controls.Button)this.GetTemplateChild("Buy");
            _cancel = (Windows.UI.Xaml.Controls.Button)this.GetTemplateChild("Cancel");
            _trialGrid = (Windows.UI.Xaml.Controls.Grid)this.GetTemplateChild("TrialReminderGrid");

            var resourceLoader = new ResourceLoader();
            _header.Text = resourceLoader.GetString("TrialHeader");
            _content.Text = resourceLoader.GetString("TrialContent");
            _buy.Content = resourceLoader.GetString("TrialBuy");
            _cancel.Content = resourceLoader.GetString("TrialCancel");

            Rect windowBounds = Windows.UI.Xaml.Window.Current.Bounds;
            _trialGrid.Width = windowBounds.Width;
            _trialGrid.Height = windowBounds.Height;
            
            _buy.Tapped += TappedBuy;
            _cancel.Tapped += CancelOnTapped;

            base.OnApplyTemplate();
        }

        /// <summary>
        /// Handlers get this dialog as sender and empty args; the tap arguments are not passed on.
        /// </summary>
        private void CancelOnTapped(object sender, Windows.UI.Xaml.Input.TappedRoutedEventArgs tappedRoutedEventArgs)
        {
            if(CancelTapped != null)
            {
                CancelTapped(this, EventArgs.Empty);
            }
        }

        private void TappedBuy(object sender, Windows.UI.Xaml.Input.TappedRoutedEventArgs e)
        {
            if(BuyTapped != null)
            {
                BuyTapped(this, EventArgs.Empty);
            }
        }
    }
}
