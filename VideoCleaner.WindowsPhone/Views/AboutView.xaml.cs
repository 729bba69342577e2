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
            
            UnderlineText(PrivacyTextBlock);
            UnderlineText(TermsTextBlock);
            UnderlineText(FeedbackTextBlock);
        }

        private void UnderlineText(Windows.UI.Xaml.Controls.TextBlock textBlock)
        {
            var ul = new Underline();
            var r = new Run { Text = textBlock.Text };
            ul.Inlines.Add(r);
            textBlock.Text = "";
            textBlock.Inlines.Add(ul);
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
