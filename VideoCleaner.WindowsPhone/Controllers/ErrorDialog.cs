/*
 * Shows an error panel with a caller-supplied header and message and one confirming button that
 * raises yesTapped. Header and Message may be set at any time. Values set before OnApplyTemplate
 * are stored and applied once the parts are found, and later values go straight to the parts
 * through SetHeader and SetMessage. Unlike the confirmation dialog, blank texts get no resource
 * default.
 */
using System;
using System.Text;
using Windows.ApplicationModel.Resources;
using Windows.Foundation;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Input;

namespace VideoCleaner.Controllers {
    public class ErrorDialog : Control {
        private string _headerText = null;
        private string _messageText = null;

        private TextBlock _header = null;
        private TextBlock _content = null;
        private Button _yes = null;
        private Grid _messageGrid = null;

        public ErrorDialog() {
            this.DefaultStyleKey = typeof(ErrorDialog);
        }
        protected override void OnApplyTemplate() {
            _header = (TextBlock)GetTemplateChild("Header");
            // A null, empty or whitespace header or message leaves whatever text the template
            // itself declared.
            if (!string.IsNullOrWhiteSpace(_headerText)) {
                _header.Text = _headerText.ToUpper();
            }

            _content = (TextBlock)GetTemplateChild("Content");

            if (!string.IsNullOrWhiteSpace(_messageText)) {
                _content.Text = _messageText;
            }

            _yes = (Button)GetTemplateChild("Yes");
            _messageGrid = (Grid)GetTemplateChild("Grid");

            var resourceLoader = new ResourceLoader();
            _yes.Content = resourceLoader.GetString("EditMediaStartOverOk");

            // The bounds are read once here, so later changes in window size do not resize the
            // grid.
            Rect windowBounds = Windows.UI.Xaml.Window.Current.Bounds;
            _messageGrid.Width = windowBounds.Width;
            _messageGrid.Height = windowBounds.Height;

            _yes.Tapped += YesOnTapped;

            base.OnApplyTemplate();
        }
        public string Header {
            get { return _headerText; }
            set { SetHeader(value); }
        }

        public string Message {
            get { return _messageText; }
            set { SetMessage(value); }
        }

        /// <summary>
        /// The stored header keeps its casing and only the displayed text is upper-cased. Once the
        /// part exists, a null header throws.
        /// </summary>
        private void SetHeader(string header) {
            _headerText = header;
            if (_header != null) {
                _header.Text = header.ToUpper();
            }
        }

        private void SetMessage(string message) {
            _messageText = message;
            if (_content != null) {
                _content.Text = message;
            }
        }

        private void YesOnTapped(object sender, TappedRoutedEventArgs e) {
            if (yesTapped != null) {
                yesTapped(this, EventArgs.Empty);
            }
        }

        public event EventHandler yesTapped;
    }
    
}
