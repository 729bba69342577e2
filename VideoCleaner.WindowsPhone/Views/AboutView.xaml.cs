/*
 * Code-behind for the About page: after the XAML loads, the constructor underlines three text
 * blocks, and tap handlers open the terms, privacy and feedback addresses through the system
 * launcher.
 */
using System;

using Windows.ApplicationModel.Resources;
using Windows.System;
using Windows.UI.Xaml.Documents;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Media;

namespace VideoCleaner.Views
{
    public sealed partial class AboutView
    {
        public AboutView()
        {
            InitializeComponent();
            
            // These calls must follow InitializeComponent, because the text blocks exist only once
            // the XAML is loaded.
            UnderlineText(PrivacyTextBlock);
            UnderlineText(TermsTextBlock);
            UnderlineText(FeedbackTextBlock);
        }

        private void UnderlineText(Windows.UI.Xaml.Controls.TextBlock textBlock)
        {
            var underline = new Underline();
            var run = new Run { Text = textBlock.Text };
            underline.Inlines.Add(run);
            // The text is copied into the run before Text is cleared, so the underlined inline
            // becomes the only displayed content.
            textBlock.Text = "";
            textBlock.Inlines.Add(underline);
        }
        private async void TermsTapped(object sender, TappedRoutedEventArgs e)
        {
            await Launcher.LaunchUriAsync(new Uri("http://www.microsoft.com/mobile/serviceterms"));
        }
        private async void FeedbackTapped(object sender, TappedRoutedEventArgs e)
        {
            try
            {
                var loader = new ResourceLoader();
                // The feedback resource is a format string whose placeholder gets the localized
                // feedback text; any exception from loading resources or building the URI is
                // swallowed, so the tap does nothing.
                await Launcher.LaunchUriAsync(new Uri(string.Format(loader.GetString("FeedbackLink_"), loader.GetString("Feedback/Text")), UriKind.Absolute));
            }
            catch { }
        }
        private async void PrivacyTapped(object sender, TappedRoutedEventArgs e)
        {
            await Launcher.LaunchUriAsync(new Uri("http://www.microsoft.com/mobile/privacypolicy"));
        }
    }
}
