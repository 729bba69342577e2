/*
 * Hosts the batch settings panel. A BatchSettings dependency property passes whatever settings
 * object the host binds into the view model, which the constructor attaches to _outerControl.
 */
using RenderEngine.Styles.ViewModels;
using System.Runtime.InteropServices.WindowsRuntime;
using Windows.Foundation;
using Windows.Foundation.Collections;
using Windows.UI.Popups;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Controls.Primitives;
using Windows.UI.Xaml.Data;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Navigation;

// The User Control item template is documented at http://go.microsoft.com/fwlink/?LinkId=234236

namespace RenderEngine.Styles.Views
{
    public sealed partial class BatchRenderSettingsView : UserControl
    {
        /// <summary>
        /// The change callback is the only link from the bound value to the view model. Assigning
        /// the property alone does not refresh the panel without it.
        /// </summary>
        public static readonly DependencyProperty BatchSettingsProperty =
            DependencyProperty.Register("BatchSettings", typeof(RenderEngine.Styles.Services.BatchRenderSettings), typeof(BatchRenderSettingsView), new PropertyMetadata(null, new PropertyChangedCallback(BatchSettingsChanged)));

        public RenderEngine.Styles.Services.BatchRenderSettings BatchSettings
        {
            get { return (RenderEngine.Styles.Services.BatchRenderSettings)GetValue(BatchSettingsProperty); }
            set { SetValue(BatchSettingsProperty, value); }
        }

        public BatchRenderSettingsView()
        {
            this.InitializeComponent();

            if (!Windows.ApplicationModel.DesignMode.DesignModeEnabled)
            {
                // In the designer no view model is created, so BatchSettingsChanged finds none and
                // does nothing.
                _outerControl.DataContext = new BatchRenderSettingsViewModel();
            }
        }

        private static void BatchSettingsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var view = d as BatchRenderSettingsView;
            var settings = e.NewValue as RenderEngine.Styles.Services.BatchRenderSettings;

            // A null new value is ignored, so clearing BatchSettings leaves the view model on the
            // previous settings object.
            if (view != null && settings != null)
            {
                // Update the BatchRenderSettingsViewModel.
                var viewModel = view._outerControl.DataContext as RenderEngine.Styles.ViewModels.BatchRenderSettingsViewModel;
                // Assigning Settings triggers the view model's full property refresh and selection
                // resync.
                if (viewModel != null)
                    viewModel.Settings = settings;
            }
        }
    }
}
