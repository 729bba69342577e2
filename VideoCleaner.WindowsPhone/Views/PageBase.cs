/*
 * Base page for views: each navigation to a derived page logs one page view after the standard
 * navigation handling.
 */
using VideoCleaner.Analytics;

namespace VideoCleaner.Views
{
    public class PageBase : Windows.UI.Xaml.Controls.Page
    {
        protected override void OnNavigatedTo(Windows.UI.Xaml.Navigation.NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);
            AnalyticsLogic.LogPageView();
        }
    }
}
