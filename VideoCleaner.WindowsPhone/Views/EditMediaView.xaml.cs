/*
 * When the edit page's data context becomes an EditMediaViewModel, hands that view model the page
 * and its named preview controls.
 */
using VideoCleaner.ViewModels;
using Windows.UI.Xaml;

namespace VideoCleaner.Views
{
    public sealed partial class EditMediaView
    {
        public EditMediaView()
        {
            InitializeComponent();

            // Subscribed after InitializeComponent, so the named controls are already filled in
            // when the handler runs.
            DataContextChanged += EditMediaView_DataContextChanged;
        }

        /// <summary>
        /// Hands the view model the parts of the screen it works on, before its OnViewLoaded runs.
        /// </summary>
        private void EditMediaView_DataContextChanged(FrameworkElement sender, DataContextChangedEventArgs args)
        {
            var viewModel = args.NewValue as EditMediaViewModel;
            // Any other data context, including null when it is cleared, is ignored.
            if (viewModel == null)
            {
                return;
            }

            viewModel.Control = this;
            viewModel.PreviewVideoPlayer = PreviewVideoPlayer;
            // The preview service is taken from the player, so PreviewVideoPlayer must already be
            // set.
            viewModel.PreviewService = PreviewVideoPlayer.PreviewService;
            viewModel.AspectGridPreview = AspectGridPreview;
            viewModel.RenderPreviewGrid = RenderPreviewGrid;
        }
    }
}
