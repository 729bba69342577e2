/*
 * Tells the user a video does not meet a target's requirements, offering trim and aspect buttons
 * plus a dismiss button, each tap raised as its own event. ChangeType must be called before the
 * template is applied. OnApplyTemplate reads the type and both visibilities only once, to pick the
 * message and show or hide the buttons, so a later call changes nothing on screen. The message key
 * depends on two choices: "VINE" versus any other type, and which buttons are visible.
 */
using System;
using System.Text;
using Windows.ApplicationModel.Resources;
using Windows.Foundation;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using VideoCleaner.Utils;
using Windows.UI.Xaml.Input;

namespace VideoCleaner.Controllers {
    public class MissingRequirementsDialog : Control {
        public event EventHandler CancelTapped;
        public event EventHandler TrimTapped;
        public event EventHandler AspectTapped;

        private Windows.UI.Xaml.Controls.TextBlock _header = null;
        private Windows.UI.Xaml.Controls.TextBlock _content = null;
        private Windows.UI.Xaml.Controls.Button _trim = null;
        private Windows.UI.Xaml.Controls.Button _aspect = null;
        private Windows.UI.Xaml.Controls.Button _cancel = null;
        private Windows.UI.Xaml.Controls.Grid _grid = null;
        /// <summary>
        /// Visibility.Visible is the enum's default. Without a ChangeType call both buttons show,
        /// and the non-VINE "Both" message is chosen.
        /// </summary>
        private Visibility trimVisibility;
        private Visibility aspectVisibility;
        private string type;

        public MissingRequirementsDialog() {
            this.DefaultStyleKey = typeof(MissingRequirementsDialog);
        }


        protected override void OnApplyTemplate() {
            _header = (Windows.UI.Xaml.Controls.TextBlock)this.GetTemplateChild("Header");
            _content = (Windows.UI.Xaml.Controls.TextBlock)this.GetTemplateChild("Content");
            _trim = (Windows.UI.Xaml.Controls.Button)this.GetTemplateChild("Trim");
            _aspect = (Windows.UI.Xaml.Controls.Button)this.GetTemplateChild("Aspect");
            _cancel = (Windows.UI.Xaml.Controls.Button)this.GetTemplateChild("Cancel");
            _grid = (Windows.UI.Xaml.Controls.Grid)this.GetTemplateChild("Grid");

            var resourceLoader = new ResourceLoader();
            _header.Text = resourceLoader.GetString("EditMediaSaveComplainVineHeader");
            
            // Example: ChangeType("VINE", true, false) collapses trim and shows aspect, so the
            // third branch picks EditMediaSaveComplainVineAspect. When both flags are true, both
            // buttons collapse and the third branch still picks the aspect message.
            if(trimVisibility == Visibility.Visible && aspectVisibility == Visibility.Visible)
                _content.Text = resourceLoader.GetString((this.type == "VINE") ? "EditMediaSaveComplainVineBoth" : "EditMediaSaveComplainInstagramBoth");
            else if(trimVisibility == Visibility.Visible)
                _content.Text = resourceLoader.GetString((this.type == "VINE") ? "EditMediaSaveComplainVineTrim" : "EditMediaSaveComplainInstagramTrim");
            else
                _content.Text = resourceLoader.GetString((this.type == "VINE") ? "EditMediaSaveComplainVineAspect" : "EditMediaSaveComplainInstagramAspect");
            
            // Both button labels are lower-cased first and then passed through Capitalize from the
            // utilities namespace.
            _trim.Content = resourceLoader.GetString("EditMediaSaveComplainTrim").ToLower().Capitalize();
            _aspect.Content = resourceLoader.GetString("EditMediaSaveComplainAspect").ToLower().Capitalize();
            _cancel.Content = resourceLoader.GetString("EditMediaSaveComplainDismiss");
            _trim.Visibility = trimVisibility;
            _aspect.Visibility = aspectVisibility;

            Rect windowBounds = Windows.UI.Xaml.Window.Current.Bounds;
            _grid.Width = windowBounds.Width;
            _grid.Height = windowBounds.Height;
            
            _trim.Tapped += TappedTrim;
            _cancel.Tapped += TappedCancel;
            _aspect.Tapped += TappedAspect;

            base.OnApplyTemplate();
        }

        /// <summary>
        /// Each flag is inverted: false shows the matching button and true collapses it. The type
        /// is later compared case-sensitively to "VINE", and null or any other string selects the
        /// Instagram texts.
        /// </summary>
        public void ChangeType(string type, bool trim, bool aspect) {
            this.type = type;
            this.trimVisibility = (trim == false ? Visibility.Visible : Visibility.Collapsed);
            this.aspectVisibility = (aspect == false ? Visibility.Visible : Visibility.Collapsed);
        }


        private void TappedAspect(object sender, TappedRoutedEventArgs e) {
            if (AspectTapped != null) {
                AspectTapped(this, EventArgs.Empty);
            }
        }

        private void TappedCancel(object sender, TappedRoutedEventArgs tappedRoutedEventArgs) {
            if (CancelTapped != null) {
                CancelTapped(this, EventArgs.Empty);
            }
        }

        private void TappedTrim(object sender, TappedRoutedEventArgs e) {
            if (TrimTapped != null) {
                TrimTapped(this, EventArgs.Empty);
            }
        }
    }
}
