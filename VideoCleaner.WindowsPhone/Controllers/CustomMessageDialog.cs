/*
 * Shows a full-window dialog whose header, body and two button labels come from the app's string
 * resources, and reports which button was tapped. OnApplyTemplate looks up the template parts once
 * and wires the taps. Each tap is then passed to the matching public delegate field, with the
 * dialog as sender.
 */
using System;
using System.Runtime.InteropServices.WindowsRuntime;
using Windows.ApplicationModel.Resources;
using Windows.Foundation;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Documents;
using Windows.UI.Xaml.Input;

namespace VideoCleaner.Controllers
{
    public class CustomMessageDialog : Control
    {
        private TextBlock _header;
        private TextBlock _content;
        private Button _share;
        private Button _cancel;
        private Grid _messageGrid;

        /// <summary>
        /// These are plain delegate fields rather than events, so any holder of the dialog can
        /// assign or invoke them. A null field means the tap is ignored.
        /// </summary>
        public EventHandler cancelTapped;
        public EventHandler shareTapped;
        public CustomMessageDialog()
        {
            DefaultStyleKey = typeof(CustomMessageDialog);
        }

        protected override void OnApplyTemplate()
        {
            // These are direct casts: a part of the wrong type throws here, and a missing part
            // leaves null, which fails at its first use below.
            _header = (TextBlock) GetTemplateChild("Header");
            _content = (TextBlock) GetTemplateChild("Content");
            _share = (Button) GetTemplateChild("Share");
            _cancel = (Button) GetTemplateChild("Cancel");
            _messageGrid = (Grid) GetTemplateChild("MessageGrid");

            ResourceLoader loader = new ResourceLoader();
            _header.Text = loader.GetString("EditMediaSaveCompletedHeader");
            _content.Text = loader.GetString("EditMediaSaveCompleted");
            _share.Content = loader.GetString("EditMediaSaveCompletedShare");
            _cancel.Content = loader.GetString("EditMediaSaveCompletedCancel");

            // The size is read once from the current window when the template is applied.
            Rect windowBounds = Windows.UI.Xaml.Window.Current.Bounds;
            _messageGrid.Width = windowBounds.Width;
            _messageGrid.Height = windowBounds.Height;
            _share.Tapped += _share_Tapped;
            _cancel.Tapped += CancelOnTapped;

            base.OnApplyTemplate();
        }

        private void CancelOnTapped(object sender, TappedRoutedEventArgs tappedRoutedEventArgs)
        {
            if (cancelTapped != null)
            {
                cancelTapped(this, EventArgs.Empty);
            }
        }

        private void _share_Tapped(object sender, TappedRoutedEventArgs e)
        {
            if (shareTapped != null)
            {
                shareTapped(this, EventArgs.Empty);
            }
        }
    }
}
