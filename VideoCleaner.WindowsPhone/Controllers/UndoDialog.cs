/*
 * Templated control that shows an undo prompt. It fills a header, a message and two buttons from
 * localized resources, sizes its grid to the current window, and raises UndoTapped or CancelTapped
 * when the matching button is tapped. UpdateText can run before or after the template is applied,
 * because the message is kept in _undoText and shown by whichever runs later.
 */
using System;
using System.Text;
using Windows.ApplicationModel.Resources;
using Windows.Foundation;
using Windows.UI.ViewManagement;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Media.Imaging;

namespace VideoCleaner.Controllers
{
    public class UndoDialog : Windows.UI.Xaml.Controls.Control
    {
        private TextBlock _header;
        private TextBlock _content;
        private Button _undo;
        private Button _cancel;
        private Grid _grid;
        public EventHandler CancelTapped;
        public EventHandler UndoTapped;

        private string _undoText;

        public UndoDialog()
        {
            DefaultStyleKey = typeof(UndoDialog);
        }

        protected override void OnApplyTemplate()
        {
            // The template must supply parts named Header, Content, Undo, Cancel and Grid. If a
            // part is missing, its field is null and the assignments below throw.
            _header = (TextBlock)GetTemplateChild("Header");
            _content = (TextBlock)GetTemplateChild("Content");
            _undo = (Button)GetTemplateChild("Undo");
            _cancel = (Button)GetTemplateChild("Cancel");
            _grid = (Grid)GetTemplateChild("Grid");

            var loader = new ResourceLoader();

            _header.Text = loader.GetString("EditMediaUndoHeader");
            _content.Text = _undoText;

            _undo.Content = loader.GetString("EditMediaUndoButton");
            _cancel.Content = loader.GetString("EditMediaUndoCancel");

            // Giving the grid the window's width and height makes the dialog cover the whole
            // window.
            var windowBounds = Window.Current.Bounds;

            _grid.Width = windowBounds.Width;
            _grid.Height = windowBounds.Height;
            
            _undo.Tapped += TappedUndo;
            _cancel.Tapped += TappedCancel;
            
            base.OnApplyTemplate();
        }

        private void TappedUndo(object sender, Windows.UI.Xaml.Input.TappedRoutedEventArgs e)
        {
            // The null check lets a tap pass harmlessly when nothing has subscribed.
            if (UndoTapped != null)
            {
                UndoTapped(this, EventArgs.Empty);
            }
        }

        private void TappedCancel(object sender, Windows.UI.Xaml.Input.TappedRoutedEventArgs tappedRoutedEventArgs)
        {
            if (CancelTapped != null)
            {
                CancelTapped(this, EventArgs.Empty);
            }
        }

        public void UpdateText(string name, double undoValue)
        {
            var loader = new ResourceLoader();

            var text = loader.GetString("EditMediaUndoContent");

            // The resource string is a format pattern that gets the name as argument {0}.
            _undoText = String.Format(text, TranslatedName(name));
            if (_content != null)
                _content.Text = _undoText;
        }

        private string TranslatedName(string name)
        {
            var loader = new ResourceLoader();
            
            return name;
        }
    }
}
