/*
 * Shows a one-button notice whose message and button text come from localized resources, sized to
 * the window bounds read when the template is applied. A tap on the button is reported through
 * yesTapped. There are no properties for its text, so the wording can only change through the
 * resource strings.
 */
using System;
using System.Text;
using Windows.ApplicationModel.Resources;
using Windows.Foundation;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Input;

namespace VideoCleaner.Controllers {
    public class ChooseMusicFirstDialog : Control {
        private TextBlock _content = null;
        private Button _yes = null;
        private Grid _messageGrid = null;
        public event EventHandler yesTapped;

        public ChooseMusicFirstDialog() {
            this.DefaultStyleKey = typeof(ChooseMusicFirstDialog);
        }
        protected override void OnApplyTemplate() {
            _content = (TextBlock)GetTemplateChild("Content");
            _yes = (Button)GetTemplateChild("Yes");
            _messageGrid = (Grid)GetTemplateChild("Grid");

            var resourceLoader = new ResourceLoader();

            _content.Text = resourceLoader.GetString("EditMediaChooseMusic");
            _yes.Content = resourceLoader.GetString("EditMediaStartOverOk");

            Rect windowBounds = Windows.UI.Xaml.Window.Current.Bounds;
            _messageGrid.Width = windowBounds.Width;
            _messageGrid.Height = windowBounds.Height;

            _yes.Tapped += YesOnTapped;

            base.OnApplyTemplate();
        }

        /// <summary>
        /// With no yesTapped subscriber a tap is ignored; otherwise handlers get this dialog as
        /// sender.
        /// </summary>
        private void YesOnTapped(object sender, TappedRoutedEventArgs e) {
            if (yesTapped != null) {
                yesTapped(this, EventArgs.Empty);
            }
        }
    }
}
