/*
 * Shows a confirmation panel with a header, a message and two buttons, and turns taps on those
 * buttons into the okTapped and cancelTapped events. Callers may set Header and Message before or
 * after the template is applied. The values are kept in fields and pushed into the template parts
 * once those exist, and any left blank fall back to localized resource strings. The panel is sized
 * to the window bounds read when the template is applied.
 */
using System;
using System.Text;
using Windows.ApplicationModel.Resources;
using Windows.Foundation;
using  Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Input;


namespace VideoCleaner.Controllers
{
    public class ActionDialog : Control
    {
        /// <summary>
        /// These texts are held apart from the template parts so values set early survive until
        /// OnApplyTemplate. The ok and cancel texts are only ever filled there, from resources.
        /// </summary>
        private string _headerText = null; 
        private string _messageText = null;
        private string _okText = null;
        private string _cancelText = null;

        private TextBlock _header = null;
        private TextBlock _content = null;
        private Button _ok = null;
        private Button _cancel = null;
        private Grid _messageGrid = null;

        public event EventHandler cancelTapped;
        public event EventHandler okTapped;

        public ActionDialog()
        {
            this.DefaultStyleKey = typeof(ActionDialog);
        }

        protected override void OnApplyTemplate()
        {
            _header = (TextBlock)GetTemplateChild("Header");
            _content = (TextBlock)GetTemplateChild("Content");
            _ok = (Button)GetTemplateChild("Ok");
            _cancel = (Button)GetTemplateChild("Cancel");
            _messageGrid = (Grid)GetTemplateChild("MessageGrid");

            var resourceLoader = new ResourceLoader();

            // Null, empty or whitespace-only texts are replaced, so a header of "  " still gets
            // the default title.
            if (string.IsNullOrWhiteSpace(_headerText))
            {
                _headerText = resourceLoader.GetString("CancelCreatingTitle").ToUpper();
            }

            if (string.IsNullOrWhiteSpace(_messageText))
            {
                _messageText = resourceLoader.GetString("CancelVideoRender_");
            }

            if (string.IsNullOrWhiteSpace(_okText))
            {
                _okText = resourceLoader.GetString("Ok");
            }

            if (string.IsNullOrWhiteSpace(_cancelText))
            {
                _cancelText = resourceLoader.GetString("Cancel");
            }

            // The header is upper-cased here as in the Header setter, so text set before the
            // template shows the same as text set after.
            _header.Text = _headerText.ToUpper();
            _content.Text = _messageText;
            _ok.Content = _okText;
            _cancel.Content = _cancelText;

            Rect windowBounds = Windows.UI.Xaml.Window.Current.Bounds;
            _messageGrid.Width = windowBounds.Width;
            _messageGrid.Height = windowBounds.Height;

            _ok.Tapped += OkTapped;
            _cancel.Tapped += CancelOnTapped;

            base.OnApplyTemplate();
        }

        /// <summary>
        /// Before the template is applied, a null value is just stored and later replaced by the
        /// default. After that, a null value throws at ToUpper.
        /// </summary>
        public string Header
        {
            get { return _headerText; }
            set
            {
                _headerText = value;
                if(_header != null)
                {
                    _header.Text = _headerText.ToUpper();
                }
            }
        }

        public string Message
        {
            get { return _messageText; }
            set
            {
                _messageText = value;
                if (_content != null)
                {
                    _content.Text = _messageText;
                }
            }
        }

        /// <summary>
        /// Both handlers raise their event with this control as sender and empty args. With no
        /// subscriber, a tap does nothing.
        /// </summary>
        private void CancelOnTapped(object sender, TappedRoutedEventArgs tappedRoutedEventArgs)
        {
            if (cancelTapped != null)
            {
                cancelTapped(this, EventArgs.Empty);
            }
        }

        private void OkTapped(object sender, TappedRoutedEventArgs e)
        {
            if (okTapped != null)
            {
                okTapped(this, EventArgs.Empty);
            }
        }
    }
}
